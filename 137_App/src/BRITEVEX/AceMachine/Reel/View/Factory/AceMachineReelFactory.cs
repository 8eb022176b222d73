// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Linq;
using SF.Common.View;
using BRITEVEX.AceMachine.Reel.View;

namespace BRITEVEX.AceMachine.Reel.View.Factory
{
    public class AceMachineReelFactory : IAceMachineReelFactory
    {
        private readonly IUIFactory _uiFactory;

        public AceMachineReelFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public IAceMachineReelViews CreateReels(int count)
        {
            // Each reel is created and initialized on its own through the UI factory. A count of 0
            // gives an empty array.
            return new AceMachineReelViews { ReelViews = Enumerable.Range(0, count).Select(x => CreateReel()).ToArray() };
        }

        private AceMachineReelView CreateReel()
        {
            return _uiFactory.CreateAndInitialize<AceMachineReelView>();
        }
    }
}
