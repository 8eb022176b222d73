/*
 * Shows the players' avatar panel during a slot social bonus. On start it requests the panel asset
 * tag with a timeout from configuration, creates the view and adds it to the canvas. It then adds
 * images for each user and shows the panel. A failed download or a stop during either await ends
 * start early, and OnDispose removes and disposes the panel if one was added.
 */
using DynamicConfig;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.SocialBonus.Contracts;
using BRITEVEX.SocialBonus.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using System.Threading;

namespace BRITEVEX.SocialBonus.Controller
{
    public class SocialBonusGamePanelController : ControllerBase
    {
        /// <summary>
        /// Set by the creator before start and iterated in OnStart, so it has to be non-null by
        /// then.
        /// </summary>
        public SocialLiftUserDto[] Users;
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialBonusGamePanelController));
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IUIFactory _uiFactory;
        private CancellationTokenSource _socialPanelInterruptTokenSource;
        private SocialBonusGamePanelView _panel;

        public SocialBonusGamePanelController(IUIFactory uiFactory, IRemoteAssetsHandler remoteAssetsHandler, IDynamicConfig dynamicConfig)
        {
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _dynamicConfig = dynamicConfig;
        }
 
        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Each await is followed by an IsControllerAlive check, because the controller may be
        /// stopped while downloading or creating the view.
        /// </summary>
        protected override async void OnStart()
        {
            _socialPanelInterruptTokenSource = new CancellationTokenSource();
            const string tag = "social_lift_bonus_panel";
            bool isPanelResourceLoaded = await _remoteAssetsHandler.RequestAndWait(tag,
                _socialPanelInterruptTokenSource.Token,
                _dynamicConfig.Get<int>("external_game:default_download_timeout_sec"));
            if (!isPanelResourceLoaded || !IsControllerAlive)
            {
                Log.Error($"No resources loaded for tag : {tag}");
                return;
            }

            _panel = await _uiFactory.CreateAndInitializeAsync<SocialBonusGamePanelView>(StopToken);
            if (!IsControllerAlive)
            {
                return;
            }
            if (_panel == null)
            {
                Log.Error($"Instance(_panel) of {nameof(SocialBonusGamePanelView)} is null");
                return;
            }
            Canvas.AddChild(_panel);
            
            // One AddImages call per user, passing its image, position id, character type and
            // current-user flag.
            foreach (var user in Users)
            {
                _panel.AddImages(user.image, user.positionId, user.characterType, user.isCurrentUser);
            }
            
            _panel.Show();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // _panel stays null when start returned early, so nothing is removed then.
            if (_panel != null && Canvas != null)
            {
                Canvas.RemoveChild(_panel, Monosyne.Components.ComponentRemoveMode.Dispose);
            }
        }
    }
}
