/*
 * Provides two cheat groups: a debug group that arms the free-spins bonus simulation cheat when a
 * bonus cheat event arrives, and a release group that never reports a cheat. The factory currently
 * always returns the release group.
 */
using SF.Common.Model.Game;
using BRITEVEX.Machines.Controllers.Events;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class DebugCustomCheatGroup : ICustomCheatGroup
    {
        private SpinCheat _cheat;

        public SpinCheat GetActiveCheat()
        {
            return _cheat;
        }

        public bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            var bonusCheatEvent = e as BonusCheatEvent;
            if (bonusCheatEvent != null)
            {
                // The cheat stays armed across later events until Reset sets it back to None.
                _cheat = SpinCheat.FreespinsBonusSimulation;
            }

            // This reports true for any event while a cheat is armed, not just for the bonus cheat
            // event that armed it.
            return _cheat != SpinCheat.None;
        }

        public void Reset()
        {
            _cheat = SpinCheat.None;
        }
    }

    public class ReleaseCustomCheatGroup : ICustomCheatGroup
    {
        public SpinCheat GetActiveCheat()
        {
            return SpinCheat.None;
        }

        public bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            return false;
        }

        public void Reset()
        { }
    }

    public static class CustomCheatGroupFactory
    {
        public static ICustomCheatGroup CreateCheatGroup()
        {
            // The debug group is never produced here.
            return new ReleaseCustomCheatGroup();
        }
    }
}
