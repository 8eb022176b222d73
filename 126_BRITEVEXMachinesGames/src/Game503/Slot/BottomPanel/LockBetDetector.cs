/*
 * Decides whether bet changes must be blocked for a response: true when a booster is active for it
 * or when the next spin will be a free spin; the booster check runs first and short-circuits the
 * second.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Booster;

namespace BRITEVEX.Machines.Games.Game503.Slot.BottomPanel
{
    internal class LockBetDetector
    {
        private readonly IBoosterDetector _boosterDetector;

        public LockBetDetector(IBoosterDetector boosterDetector)
        {
            _boosterDetector = boosterDetector;
        }

        public bool ShouldLockBet(SpinResponseEx response)
        {
            return _boosterDetector.IsBoosterActive(response) || response.Spin.NextSpinWillBeFreeSpin;
        }
    }
}
