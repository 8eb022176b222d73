/*
 * Immutable bundle of everything a show-popup builder needs: factories, the owning controller, a
 * stop token source, the share action, sharing settings, view context choices, a showing behavior,
 * an optional event bus publisher and the root scene. ShowPopupComponent creates a new one for
 * each popup event and passes it to IShowPopupCommandBuilder.Build, which takes the pieces it
 * uses.
 */
using System;
using System.Threading;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent
{
    public class ShowPopupCommandContext : IShowPopupCommandContext
    {
        #region Private fields

        private IEventBusService _eventBusService;

        #endregion Private fields

        #region Construction

        /// <summary>
        /// eventBusPublisher and rootScene default to null, so builders must allow for either being
        /// absent. showingBehavior can also be null, because ShowPopupComponent passes null when
        /// the global view context is off.
        /// </summary>
        public ShowPopupCommandContext(IOverlayFactory loadingOverlayFactory, MachinesUIFactory machineUiFactory, ControllerBase controller,
                                       Func<CancellationToken> stopTokenSource, Func<ISharing, System.Threading.Tasks.Task<ShareResult>> shareAction,
                                       MachinePopupSharingSettings machinePopupSharingSettings, IViewContext gameViewContext, bool isUseGlobalViewContext,
                                       IShowingBehavior<Monosyne.Scene.V3.AbstractNode> showingBehavior,
                                       IEventBusPublisher eventBusPublisher = null, Monosyne.Scene.V3.ContainerNode rootScene = null)
        {
            LoadingOverlayFactory = loadingOverlayFactory;
            MachineUiFactory = machineUiFactory;
            Controller = controller;
            StopTokenSource = stopTokenSource;
            ShareAction = shareAction;
            MachinePopupSharingSettings = machinePopupSharingSettings;
            GameViewContext = gameViewContext;
            IsUseGlobalViewContext = isUseGlobalViewContext;
            DefaultShowingBehavior = showingBehavior;
            RootScene = rootScene;
            EventBusPublisher = eventBusPublisher;
        }

        #endregion Construction

        #region Implementation of IShowPopupCommandContext

        /// <summary>
        /// The setters are private and the later properties are get-only, so no value changes after
        /// construction.
        /// </summary>
        public IOverlayFactory LoadingOverlayFactory { get; private set; }
        public MachinesUIFactory MachineUiFactory { get; private set; }
        public ControllerBase Controller { get; private set; }
        /// <summary>
        /// A delegate rather than a token, so the token is fetched when a command needs it and not
        /// when the context is built.
        /// </summary>
        public Func<CancellationToken> StopTokenSource { get; private set; }
        public Func<ISharing, System.Threading.Tasks.Task<ShareResult>> ShareAction { get; private set; }
        public MachinePopupSharingSettings MachinePopupSharingSettings { get; }
        public IViewContext GameViewContext { get; }
        public bool IsUseGlobalViewContext { get; }
        public IShowingBehavior<Monosyne.Scene.V3.AbstractNode> DefaultShowingBehavior { get; }
        public Monosyne.Scene.V3.ContainerNode RootScene { get; }
        public IEventBusPublisher EventBusPublisher { get; }

        #endregion Implementation of IShowPopupCommandContext
    }
}
