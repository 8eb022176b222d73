/*
 * Plays a tick sound each time a spinning wheel's angle crosses into a new sector. On every wheel
 * update it turns the angle into a sector index. When that index differs from the last one, it
 * restarts one of the ticker nodes, chosen round-robin by sector index modulo the number of
 * tickers.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    public class TrillionaireFactoryTickerBehaviour : IWheelUpdatable
    {
        private readonly int _sectorsAmount;
        private readonly ControlNode[] _soundTickers;
        private int _lastActivatedSector;

        public TrillionaireFactoryTickerBehaviour(int sectorsAmount, ControlNode[] soundTickers)
        {
            _sectorsAmount = sectorsAmount;
            _soundTickers = soundTickers;
            // Starting at -1 makes the very first update count as a sector change, so it always
            // ticks.
            _lastActivatedSector = -1;
        }

        public void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            int currentActivatedSector = ActiveSectorByAngle(angle);
            if (_lastActivatedSector != currentActivatedSector)
            {
                _lastActivatedSector = currentActivatedSector;
                PlayTickSound(currentActivatedSector % _soundTickers.Length);
            }
        }

        private void PlayTickSound(int tickerId)
        {
            // Posting "default" before "play" restarts the animation even if this ticker is still
            // playing.
            _soundTickers[tickerId].PostStateMachineEvent("default");
            _soundTickers[tickerId].PostStateMachineEvent("play");
        }

        private int ActiveSectorByAngle(float angle)
        {
            // With 12 sectors each one spans 30 degrees. An angle of 455 reduces to 95, and 95 /
            // 30 = 3.17 truncates to sector 3, which with three tickers plays ticker 0.
            return (int) (angle % 360f / (360f / _sectorsAmount));
        }
    }
}
