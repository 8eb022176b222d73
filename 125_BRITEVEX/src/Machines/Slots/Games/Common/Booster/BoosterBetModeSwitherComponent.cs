/*
 * Extends the bet mode switcher so that its end-of-spins handling is skipped while a booster is
 * active. OnEndSpins asks each detector about the current response and returns before the base
 * handling on the first match. The detectors start as an empty array, so the base handling always
 * runs until SetBoosterDetectors supplies some.
 */
using Linq.Extras;
using EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    public class BoosterBetModeSwitherComponent : BetModeSwitcherComponent
    {
        private IBoosterDetector[] _boosterDetectors;

        public BoosterBetModeSwitherComponent(BetManager betManager, IEventBusSubscriber subscriber) : base(betManager, subscriber)
        {
            _boosterDetectors = Core.Utils.Array<IBoosterDetector>.Empty;
        }

        public void SetBoosterDetectors(IBoosterDetector[] boosterDetectors)
        {
            _boosterDetectors = boosterDetectors;
        }

        protected override void OnEndSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var detector in _boosterDetectors)
            {
                if (detector.IsBoosterActive(current))
                    return;
            }

            base.OnEndSpins(current, previous);
        }
    }
}
