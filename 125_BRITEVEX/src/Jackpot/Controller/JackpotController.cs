/*
 * Decides for each game whether a jackpot panel is shown. The game must have a jackpot whose Id
 * matches Params.JackpotId, and the feature must enable it for that game. Only the SuperJackpot
 * kind gets a panel, built with the caller-set public fields copied in, and its visibility changes
 * are republished on the event bus. If no panel was created, OnStart publishes a visibility of
 * false. JackpotMinigameResult carries a coin amount and sharing data, and Empty gives zero coins
 * and no sharing.
 */
using Autofac;
using EventBus;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Components.Common;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Contracts.TrackingV2;
using BRITEVEX.Contracts.TrackingV2.Model;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.API.ResultControllers;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using TrackingV2.Model;
using TouchHook = BRITEVEX.CommonViews.Items.TouchHook;

namespace BRITEVEX.Jackpot.Controller
{
    public class JackpotController : ControllerBase
    {
        private readonly JackpotRepository _jackpotRepository;
        private readonly RemoteResourcesExtensions.Assets.IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IEventBusService _busService;
        private JackpotPanelControllerBase _jackpotController;
        private readonly ControllerFactory _controllerContext;
        private bool _isInitialized;

        /// <summary>
        /// These public fields must be set before initialization: IsJackpotEnabled reads GameId and
        /// Params, and CreateJackpotPanelController copies all of them into the panel.
        /// </summary>
        public int GameId;

        public JackpotStartGameParams Params;

        public ContainerNode InfoScene;

        public TouchHook MachineTouchHook;

        public HoldAction SceneHolder;

        public JackpotController([NotNull] JackpotRepository jackpotRepository,
            [NotNull] ControllerFactory controllerContext,
            RemoteResourcesExtensions.Assets.IRemoteAssetsHandler remoteAssetsHandler,
            IEventBusService busService)
        {
            _jackpotRepository = jackpotRepository;
            _controllerContext = controllerContext;
            _remoteAssetsHandler = remoteAssetsHandler;
            _busService = busService;
        }

        /// <summary>
        /// When the jackpot is not enabled, OnInitialize returns at once.
        /// </summary>
        public override bool HasFastInitialization => !IsJackpotEnabled;

        private bool IsJackpotEnabled
        {
            get
            {
                // Each access looks up the game info again through JackpotGame.
                return JackpotGame.IsGameWithJackpot() &&
                       JackpotGame.Jackpot.Id == Params.JackpotId &&
                       JackpotGame.IsJackpotEnabledForGame(_jackpotRepository.Feature);
            }
        }

        private JackpotGame JackpotGame => _jackpotRepository.Jackpots.GetJackpotGameInfo(GameId);

        protected override void OnInitialize()
        {
            if (!IsJackpotEnabled)
            {
                return;
            }

            // Assets are requested for any enabled jackpot kind, including kinds that get no panel
            // below.
            _remoteAssetsHandler.RequestResources("jackpot_mini_game");
            _remoteAssetsHandler.RequestResources("jackpot_intro");

            if (JackpotGame.Jackpot.JackpotKind == JackpotKind.SuperJackpot)
            {
                _jackpotController = CreateJackpotPanelController<SuperJackpotPanelController>("super_jackpot_panel");
            } else {
                // Other kinds return before _isInitialized is set, so OnStart reports the panel as
                // hidden.
                return;
            }

            AddController(_jackpotController);
            _isInitialized = true;
        }

        protected override void OnStart()
        {
            // Runs both for disabled jackpots and for non-super kinds.
            if (!_isInitialized)
            {
                _busService.Publish("BRITEVEX.Jackpots", "JackpotPanelVisibilityChanged", false);
            }
        }

        /// <summary>
        /// The Set callback copies the public fields into the panel and forwards its
        /// PanelVisibilityChanged to the bus; the panel shares this controller's view context and
        /// canvas.
        /// </summary>
        private T CreateJackpotPanelController<T>(string resourceTag) where T : JackpotPanelControllerBase
        {
            var jackpotPanelController = _controllerContext.CreateEx<T>()
                .Set<T>(c =>
                {
                    c.GameId = this.GameId;
                    c.Params = this.Params;
                    c.InfoScene = InfoScene;
                    c.SceneHolder = SceneHolder;
                    c.PanelVisibilityChanged += JackpotPanelVisibilityChanged;
                    c.MachineTouchHook = MachineTouchHook;
                    c.ResourceTag = resourceTag;
                })
                .WithContext(this.ViewContext)
                .WithCanvas(this.Canvas)
                .Build();

            return jackpotPanelController;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null when the jackpot was disabled or was not a SuperJackpot.
            if (_jackpotController != null)
            {
                this.RemoveController(_jackpotController);
            }
        }

        private void JackpotPanelVisibilityChanged(bool value)
        {
            _busService.Publish("BRITEVEX.Jackpots", "JackpotPanelVisibilityChanged", value);
        }
    }

    public class JackpotMinigameResult : ControllerResultBase
    {
        public readonly double Coins;
        public readonly Sharing.API.Model.ISharing Sharing;
        /// <summary>
        /// Private constructor used by Empty: zero coins and null sharing.
        /// </summary>
        private JackpotMinigameResult(ControllerBase controller) :
            this(controller, 0, null)
        {
        }

        public JackpotMinigameResult(ControllerBase controller, double coins, Sharing.API.Model.ISharing sharing)
            : base(controller)
        {
            Coins = coins;
            this.Sharing = sharing;
        }

        public static JackpotMinigameResult Empty(ControllerBase controller)
        {
            return new JackpotMinigameResult(controller);
        }
    }
}
