// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaStartBonusGameComponent is used here but not held by this program.
// Machine 265 aliases it as the start bonus game component (and IIgnoreBonusGame), so it is of that kind.
using EventBus;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Settings;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaStartBonusGameComponent : global::BRITEVEX.Machines.Slots.Components.StartBonusGameComponent
    {
        public LovePandaStartBonusGameComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IGameApi gameApi, IExecutionStrategies executionStrategies, MachinesExecutionStrategies machinesExecutionStrategies, MachinesEventAggregator eventAggregator, PromotionsRepositoryComponent promotionsRepositoryComponent, MachinePopupSharingSettings machinePopupSharingSettings, IEventBusService eventBus, ArtEngineComponent artEngine = null)
            : base(uiFactory, loadingOverlayFactory, gameApi, executionStrategies, machinesExecutionStrategies, eventAggregator, promotionsRepositoryComponent, machinePopupSharingSettings, eventBus, artEngine) { }
    }
}
