/*
 * Shows the start-slot popup once the game moves from initialization to idle, then reports that
 * the start animation is complete. OnStart sets the view context to the game's own and hooks the
 * init-to-idle transition, and OnStop unhooks it, so the popup appears only while the component is
 * started.
 */
using System;
using BRITEVEX.AutofacExtensions.Controllers;
using Core.Controllers;
using Core.Controllers.Annotations;
using Core.Extra;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions.Interval;
using Monosyne.Attributes;
using Monosyne.Collections;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.Utils;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.CSharpToLuaLibrary.CSharpLibrary;
using SF.Common.Utils;
using SF.Common.View;
using SYDENOR.Unity.CanvasUI.Animations;
using SYDENOR.Unity.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Common;
using BRITEVEX.Machines.Common.ProjectServices.AutoSpinProvider;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.Popups.Ifs.LuckierWheel;
using BRITEVEX.Machines.Events.EventArgs;
using BRITEVEX.Machines.Events.EventsData;
using BRITEVEX.Machines.Events.EventsData.Common;
using BRITEVEX.Machines.ProjectCommon.Components.AllInOneStackBook;
using BRITEVEX.Machines.ProjectCommon.Components.Overlays;
using BRITEVEX.Machines.ProjectCommon.UI.PowerUpSelect;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Condition;
using BRITEVEX.Machines.Slots.Components.CurrencyPickerComponents.Factories;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.SlotComponentConditions;
using BRITEVEX.Machines.Slots.Components.Winplate;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Enums;
using BRITEVEX.Machines.SlotsTime;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.Speech;
using BRITEVEX.SlotTournaments;
using BRITEVEX.SlotTournaments.Model.Utils;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public class StartSlotPopupComponent : BaseStartSlotPopupComponent
    {
        /// <summary>
        /// Passed to CreateAndShowPopup as the loading overlay; protected so subclasses can use it.
        /// </summary>
        protected readonly IOverlayFactory _loadingOverlayFactory;

        public StartSlotPopupComponent(IOverlayFactory loadingOverlayFactory)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
        }

        protected override void OnStart()
        {
            // The view context is set before the handler is attached, so the popup opens in the
            // game view.
            SetViewContext(GameViewContext);
            StateMachine.InitToIdle.Finished += OnSlotStart;
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Finished -= OnSlotStart;
        }

        /// <summary>
        /// Declared async void because it is an event handler: the transition does not wait for the
        /// popup, and an exception thrown after the await never reaches the code that raised the
        /// event. NotifyStartGameAnimationComplete runs only after the awaited popup task has
        /// completed.
        /// </summary>
        protected virtual async void OnSlotStart()
        {
            await this.CreateAndShowPopup(_loadingOverlayFactory, () => MachinesUIFactory.CreateAndInitialize<StartSlotPopup>());
            NotifyStartGameAnimationComplete();
        }
    }
}
