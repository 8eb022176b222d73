// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaStartBonusGameComponent is used here but not held by this program.
// Machine 265 aliases it as the start bonus game component (and IIgnoreBonusGame), so it is of that kind.
using System;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Exec;
using EventBus;
using EventBus.Extensions;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Base;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Utils;
using SP.Machines.Core.Characteristics;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Shared;
using BRITEVEX.Games.API.Model;
using BRITEVEX.GameNRE.Model;
using Melretix.Client.Common.Info.ExtendedStateMachine;
using Melretix.Missions.Extensions;
using Core;
using Core.Characteristics;
using Core.Controllers.Infra.Events;
using Core.Events;
using Core.Models.Response.Accessory;
using Core.Utils;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaStartBonusGameComponent : global::BRITEVEX.Machines.Slots.Components.StartBonusGameComponent
    {
        public LovePandaStartBonusGameComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IGameApi gameApi, IExecutionStrategies executionStrategies, MachinesExecutionStrategies machinesExecutionStrategies, MachinesEventAggregator eventAggregator, PromotionsRepositoryComponent promotionsRepositoryComponent, MachinePopupSharingSettings machinePopupSharingSettings, IEventBusService eventBus, ArtEngineComponent artEngine = null)
            : base(uiFactory, loadingOverlayFactory, gameApi, executionStrategies, machinesExecutionStrategies, eventAggregator, promotionsRepositoryComponent, machinePopupSharingSettings, eventBus, artEngine) { }
    }
}
