/*
 * Plays the emotions sound for a spin's win. OnReelStop keeps the latest response, and
 * BuildEmotionsAction returns an action that plays using that response's WinAmount.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class SeparateEmotionsGameActionBuilderComponent : SeparateEmotionsGameComponent
    {
        private SpinResponseEx _currentResponse;
        
        public SeparateEmotionsGameActionBuilderComponent(Game game, BetManager betManager) : base(game, betManager)
        {
        }
        
        protected override void OnReelStop(SpinResponseEx current, SpinResponseEx previous)
        {
            _currentResponse = current;
        }

        public AbstractIntervalAction BuildEmotionsAction()
        {
            // The response is read when the action runs, not when it is built, so OnReelStop must
            // have fired by then.
            return new FuncIntervalAction(() =>
            {
                Play(_currentResponse.WinAmount);
            });
        }
    }
}
