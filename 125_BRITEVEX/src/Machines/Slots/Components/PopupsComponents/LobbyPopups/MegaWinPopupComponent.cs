/*
 * Decides whether a spin's win earns a mega-win popup and shows it by creating a MegaWinController
 * inside this component's scope. Spin responses come in through HandleEvent, which filters out
 * no-win spins, ignored popups, free spins and, optionally, the last respin before showing. A
 * ShowMegaWinPopupEvent on the event bus takes a shorter path that applies only the win-type and
 * ignore checks. Once the popup completes, MegaWinShownEvent is dispatched downward from the
 * parent, and subclasses can override the win amount or the popup creation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Core.Controllers;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Common;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Common;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.SlotTournaments;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
    public class MegaWinPopupComponent : SlotComponentBase, IEventHandler
    {
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;

        private readonly ControllerFactory _controllerFactory;
        private readonly SF.Common.View.IOverlayFactory _loadingOverlayFactory;

        /// <summary>
        /// Blocks every popup through CanShowPopup.
        /// </summary>
        public bool IgnoreMegaWinPopup;

        /// <summary>
        /// Set from InitData; when true, HandleEvent shows no popup for a response whose respin was
        /// the last one.
        /// </summary>
        public bool ShouldNotShowOnLastRespin;

        public MegaWinPopupComponent(
            ControllerFactory controllerFactory,
            InvisibleOverlayFactory loadingOverlayFactory,
            IEventBusService eventBusService = null)
        {
            _controllerFactory = controllerFactory;
            _loadingOverlayFactory = loadingOverlayFactory;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Checks run in order, and the first one that fails returns a completed task without
        /// showing anything.
        /// </summary>
        public virtual Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!CanShowPopup(current, previous))
            {
                return TaskUtils.CompletedTask;
            }

            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsFreespinRespin)
            {
                return TaskUtils.CompletedTask;
            }

            if (current.Respin.WasLastRespin && ShouldNotShowOnLastRespin)
            {
                return TaskUtils.CompletedTask;
            }

            return ShowPopup(current);
        }

        public Task ShowPopup(SpinResponseEx current)
        {
            return ShowPopup(current.WinType, GetWinAmount(current));
        }

        public bool CanShowPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // previous is never read; the rule depends only on the current win type and the ignore
            // flag.
            return current.WinType != WinType.None && !IgnoreMegaWinPopup;
        }

        protected virtual double GetWinAmount(SpinResponseEx current)
        {
            return current.WinAmount;
        }

        protected override void OnInitialize()
        {
            // Without an event bus the null-conditional yields null, and no subscription is made.
            _subscriptions.Add(_eventBusService?.SubscribeSimple("MegaWinPopup", "ShowMegaWinPopupEvent", HandleMegaWinPopupEvent));
        }

        public async Task ShowPopup(WinType winType, double winAmount, SF.Common.UI.IViewContext viewContext = null)
        {
            if (winType != WinType.None)
            {
                await ShowPopupInternal(winType, winAmount, viewContext);

                // The component may have stopped while the popup was open, so the shown event is
                // dispatched only if it is still alive.
                if (IsControllerAlive)
                {
                    Parent.DispatchDivingEvent(MegaWinShownEvent.Default);
                }
            }
        }

        /// <summary>
        /// The controller gets its win type, amount and game id before it is added; a supplied view
        /// context takes precedence over the component's own, and StopToken is passed along.
        /// </summary>
        protected virtual Task ShowPopupInternal(WinType winType, double winAmount, SF.Common.UI.IViewContext viewContext = null)
        {
            return this.CreateAndAddControllerWithScope<MegaWinController, Monosyne.Unit>(
                _controllerFactory,
                _loadingOverlayFactory,
                Scope,
                c =>
                {
                    c.WinType = winType;
                    c.Amount = winAmount;
                    c.GameId = GameId;
                },
                null,
                viewContext ?? ViewContext,
                StopToken
            );
        }

        public override void InitData(Dictionary<string, object> data)
        {
            base.InitData(data);
            // Convert.ToBoolean accepts a bool or a "true"/"false" string and throws
            // FormatException for any other string; without the key, the field keeps its current
            // value.
            if (data.ContainsKey("ShouldNotShowOnLastRespin"))
            {
                ShouldNotShowOnLastRespin = Convert.ToBoolean(data["ShouldNotShowOnLastRespin"]);
            }
        }

        /// <summary>
        /// Skips the free-spin and last-respin checks that HandleEvent applies; the popup task is
        /// fire-and-forget.
        /// </summary>
        private void HandleMegaWinPopupEvent()
        {
            if (CanShowPopup(GameEnvironment.ResponseHolder.CurrentResponse, GameEnvironment.ResponseHolder.PreviousResponse))
            {
                ShowPopup(GameEnvironment.ResponseHolder.CurrentResponse);
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }
    }
}
