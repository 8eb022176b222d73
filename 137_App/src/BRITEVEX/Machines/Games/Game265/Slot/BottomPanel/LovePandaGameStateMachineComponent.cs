// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaGameStateMachineComponent is used here but not held by this program.
// Machine 265 puts it in the game state machine's place, so it is of that kind.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.GameStateMachineComponent
    {
        public LovePandaGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent) { }
    }
}
