/*
 * Wraps the shared feature-state activity detector for game fields and changes only how a
 * start-game spin answers the "was active" check.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.GameFieldsTranstition.ActiveDetector;

namespace  BRITEVEX.Machines.Games.Game503.Slot.MultiEngine
{
    internal class GetMeAStoryActivityDetector : IActivityDetector
    {
        private readonly GameFieldByFeatureStateActiveDetector _detector;

        public GetMeAStoryActivityDetector()
        {
            _detector = new GameFieldByFeatureStateActiveDetector();
        }

        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            // On a start-game spin, "was active" returns the same result as "will be active", so
            // both checks agree for that spin.
            if (spinResponseEx.Spin.IsStartGame)
            {
                return WillBeActive(gameFieldIndex, spinResponseEx);
            }

            return _detector.WasActive(gameFieldIndex, spinResponseEx);
        }

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            return _detector.WillBeActive(gameFieldIndex, spinResponseEx);
        }
    }
}
