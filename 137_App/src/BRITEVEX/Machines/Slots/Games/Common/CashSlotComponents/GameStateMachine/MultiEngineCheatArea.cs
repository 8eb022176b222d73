// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine.MultiEngineCheatArea
// is used here but not held by this program: the multi-engine machines' cheat area (the reel cheat area; a touch picks the
// reel of the touched engine by the engine's symbol width).
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.UI.Controls;
using Monosyne;
using Monosyne.Input;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine
{
    public class MultiEngineCheatArea : AbstractCheatArea
    {
        private readonly MultiEngineReelConfigComponent _configComponent;

        public MultiEngineCheatArea(Game game, AbstractNode reelScene, MultiEngineReelConfigComponent configComponent, IReelCheatConfig customCheatConfig)
            : base(game, customCheatConfig)
        {
            _configComponent = configComponent;
        }

        protected override int GetReelIndex(int engine, Touch touch)
        {
            var position = touch.Location;
            var local = TransformModel.InvertTransformVector(ref position);
            float symbolWidth = _configComponent.ReelConfigs[engine].SymbolSize.X;
            return (int)(local.X / symbolWidth);
        }
    }
}
