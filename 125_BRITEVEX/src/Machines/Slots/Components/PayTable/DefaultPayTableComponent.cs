/*
 * Opens the slot pay table popup when an open request arrives, either from the event bus channel
 * subscribed in OnStart or as an OpenPayTableEvent passed to HandleEvent. Both routes lead to
 * HandleOpenPayTableEvent, which ignores repeat requests while a popup is showing, picks the view
 * context and close sound, and awaits ShowPayTable. ShowPayTable builds the popup through
 * CreatePaytablePopup, which takes its scene path from CustomPath; subclasses override these
 * members to change how the popup is made and shown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Components.PayTable
{
    public class DefaultPayTableComponent : SlotComponentBase
    {
        public readonly IPayTableAssistant PayTableAssistant;
        /// <summary>
        /// When true the popup is shown in the global view context with a snapshot-back behavior
        /// scaled to the game view's horizontal scale; otherwise the game view context and the
        /// default behavior are used.
        /// </summary>
        public bool UseGlobalViewContext;
        protected readonly IOverlayFactory LoadingOverlayFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Stays true for the whole time a popup is being shown, so an open request arriving during
        /// that time does nothing.
        /// </summary>
        private bool _isPayTableShown;
        private IDisposable _subscription;

        public DefaultPayTableComponent(IOverlayFactory loadingOverlayFactory,
            IEventBusSubscriber eventBusSubscriber, IPayTableAssistant payTableAssistant = null)
        {
            LoadingOverlayFactory = loadingOverlayFactory;
            _eventBusSubscriber = eventBusSubscriber;
            PayTableAssistant = payTableAssistant;
        }
        
        /// <summary>
        /// An empty result makes CreatePaytablePopup use the popup's default resource, which
        /// happens when there is no assistant or it reports the feature pay table as unavailable.
        /// </summary>
        protected virtual string CustomPath
        {
            get
            {
                if (PayTableAssistant != null)
                {
                    if (!PayTableAssistant.IsFeaturePayTableAvailable())
                    {
                        return string.Empty;
                    }

                    return PayTableAssistant.GetPayTablePath();
                }

                return string.Empty;
            }
        }

        protected override void OnStart()
        {
            // Kept so OnStop can dispose it, after which bus requests no longer open the popup.
            _subscription = _eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena:TopPanel", "OpenPayTable", HandleOpenPayTableEvent);
            base.OnStart();
        }
        
        protected override void OnStop()
        {
            _subscription.DisposeIfNotNull();
            base.OnStop();
        }
        
        protected override bool HandleEvent(IEvent e)
        {
            if (e is OpenPayTableEvent)
            {
                HandleOpenPayTableEvent();
            }

            return base.HandleEvent(e);
        }

        protected virtual Task ShowPayTable(AbstractNode sound)
        {
            return this.CreateAndShowPopup(LoadingOverlayFactory,
                () => CreatePaytablePopup(MachinesUIFactory).WithSoundsScene(sound),
                showingBehavior: UseGlobalViewContext ? ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior()
                    .ConfigureScale(setting => setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X) : null);
        }

        /// <summary>
        /// Callers do not await this method, so the flag is the only thing that stops overlapping
        /// opens.
        /// </summary>
        private async void HandleOpenPayTableEvent()
        {
            if (!_isPayTableShown)
            {
                _isPayTableShown = true;
                try
                {
                    // Set before showing so the popup, and in subclasses the loading overlay, use
                    // the chosen context.
                    SetViewContext(UseGlobalViewContext ? GlobalViewContext : GameViewContext);
                    await ShowPayTable(GetSoundsScene(GameEnvironment.Sounds));
                }
                finally
                {
                    // Reached whether ShowPayTable completes normally or throws, so later opens
                    // are not ignored.
                    _isPayTableShown = false;
                }
            }
        }

        /// <summary>
        /// Searches breadth-first for paytable_close; if that node has children, the first
        /// SoundPlayerNode under it is used, otherwise the node itself is taken as the player, and
        /// null is passed on when nothing is found.
        /// </summary>
        private static SoundPlayerNode GetSoundsScene(ContainerNode sounds)
        {
            var container = sounds.BfSearch("paytable_close");

            if (container != null && container.Children.Any())
            {
                return container.FindByType<SoundPlayerNode>().FirstOrDefault();
            }

            return (SoundPlayerNode)container;
        }

        protected virtual PaytablePopup CreatePaytablePopup(MachinesUIFactory machinesUiFactory)
        {
            if (string.IsNullOrEmpty(CustomPath))
            {
                return machinesUiFactory.CreateAndInitialize<PaytablePopup>();
            }
            
            return machinesUiFactory.CreateAndInitialize<PaytablePopup>(CustomPath);
        }
    }
}
