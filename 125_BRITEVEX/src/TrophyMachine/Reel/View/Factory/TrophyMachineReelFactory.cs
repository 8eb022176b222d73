/*
 * Creates the requested number of reel views through the UI factory, creating and initializing
 * each one separately, and wraps them in a TrophyMachineReelViews set. A count of 0 gives an empty
 * array.
 */
using System.Linq;
using SF.Common.View;
using BRITEVEX.TrophyMachine.Reel.View;

namespace BRITEVEX.TrophyMachine.Reel.View.Factory
{
    public class TrophyMachineReelFactory : ITrophyMachineReelFactory
    {
        private readonly IUIFactory _uiFactory;

        public TrophyMachineReelFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public ITrophyMachineReelViews CreateReels(int count)
        {
            return new TrophyMachineReelViews { ReelViews = Enumerable.Range(0, count).Select(x => CreateReel()).ToArray() };
        }

        private TrophyMachineReelView CreateReel()
        {
            return _uiFactory.CreateAndInitialize<TrophyMachineReelView>();
        }
    }
}
