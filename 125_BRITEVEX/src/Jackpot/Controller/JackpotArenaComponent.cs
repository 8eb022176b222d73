/*
 * Arena component that hosts the jackpot announcement controller on the notifications canvas and
 * starts the JackpotRequestor. Event bus messages for showing a jackpot announcement and for
 * opening Tournamania call ShowAnnouncement or HideAnnouncement on the child controller. That
 * controller exists only after OnStart, so messages that arrive earlier are ignored by the
 * null-conditional calls. OnStart also requests the jackpot_common assets for users above level 1
 * who lack them. OnDispose releases the bus subscriptions and the requestor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews;
using BRITEVEX.Components.Html;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Contracts.Html;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.CoreNavigation;
using BRITEVEX.Jackpot.Extensions;
using XLog;

namespace BRITEVEX.Jackpot.Controller
{
    public class JackpotArenaComponent : UIControllerBase, IArenaComponent
    {
        #region Fields

        private readonly IEventBusSubscriber _subscriber;
        private readonly JackpotRequestor _jackpotRequestor;
        private readonly IControllerFactory _controllerContext;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IUserInfoProvider _userInfo;
        private readonly RemoteResourcesExtensions.Assets.IRemoteAssetsHandler _remoteAssetsHandler;

        private JackpotAnnouncementController _jackpotAnnouncementController;
        /// <summary>
        /// Bus subscriptions made in OnInitialize; they are disposed together in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        #endregion
        #region Properties

        public ControllerBase Controller => this;

        /// <summary>
        /// The events start with empty handlers, so raising them needs no null check.
        /// </summary>
        public event Action<CancellationTokenSource> OnClose = _ => { };

        public event Action OnHideUi = () => { };

        public event Action OnShowUi = () => { };

        // The arena contract's completion event; the jackpot component closes through OnClose and never completes on its own.
#pragma warning disable CS0067
        public event Action ComponentCompleted;
#pragma warning restore CS0067

        public CancellationToken ArenaStopToken { get; set; }

        public ArenaDestination ArenaDestination { get; set; }

        /// <summary>
        /// Must be set before OnStart, which reads the notifications canvas from it.
        /// </summary>
        public ICanvasProvider Provider { get; set; }

        #endregion

        #region Constructor

        public JackpotArenaComponent(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            [NotNull] JackpotRequestor jackpotRequestor,
            [NotNull] IDynamicConfig dynamicConfig,
            [NotNull] IControllerFactory controllerContext,
            [NotNull] IEventBusSubscriber subscriber,
            [NotNull] IUserInfoProvider userInfo,
            [NotNull] RemoteResourcesExtensions.Assets.IRemoteAssetsHandler remoteAssetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _jackpotRequestor = jackpotRequestor;
            _dynamicConfig = dynamicConfig;
            _controllerContext = controllerContext;
            _subscriber = subscriber;
            _userInfo = userInfo;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        #endregion

        protected override void OnInitialize()
        {
            // Subscribed at initialize, before the child controller exists; until then the
            // handlers do nothing.
            _disposables.Add(_subscriber.SubscribeSimple("BRITEVEX.Jackpots", "ShowJackpotAnnouncement",
                ShowAnnouncement));

            _disposables.Add(_subscriber.SubscribeSimple("BRITEVEX.Tournamania", "OpenTournamania",
                HideAnnouncement));
        }

        private void ShowAnnouncement()
        {
            _jackpotAnnouncementController?.ShowAnnouncement();
        }

        private void HideAnnouncement()     
        {
            _jackpotAnnouncementController?.HideAnnouncement();
        }

        protected override void OnStart()
        {
            var notificationsCanvas = Provider.GetCanvas(CanvasType.Notifications);

            _jackpotAnnouncementController = _controllerContext.CreateEx<JackpotAnnouncementController>()
                .WithCanvas(notificationsCanvas)
                .Build();

            AddController(_jackpotAnnouncementController);

            // The config key is in milliseconds and is passed as a float without conversion.
            _jackpotRequestor.Start(_dynamicConfig.Get<float>("jackpot:lobby_timeout_ms"));


            // UserLevel must exceed 1, and the request is skipped when the bundle is already
            // available.
            if (_userInfo.UserLevel > 1 && !_remoteAssetsHandler.IsAssetsAvailable("jackpot_common"))
            {
                _remoteAssetsHandler.RequestResources("jackpot_common");
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The requestor is disposed here; OnStop leaves it running.
            _disposables.DisposeAll();
            _jackpotRequestor.Dispose();
        }
    }
}
