// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaGameStateMachineComponent is used here but not held by this program.
// Machine 265 puts it in the game state machine's place, so it is of that kind.
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using MyToys.Common;
using MyToys.Components;
using Melretix.Localization.Api;
using SF.Common;
using SF.Common.Fields;
using SF.Common.Logging;
using SF.Common.Model.Game;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Events;
using SM.GameCommon.CanvasScrollRectRenderTarget;
using SM.GameCommon.Reels;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Collectible.Wild;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.Systems;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.UI.Controls;
using BRITEVEX.Machines.Users.Models;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Shared.Machines.Dto;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;

using BRITEVEX.Machines.Slots.Components;
namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.GameStateMachineComponent
    {
        public LovePandaGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent) { }
    }
}
