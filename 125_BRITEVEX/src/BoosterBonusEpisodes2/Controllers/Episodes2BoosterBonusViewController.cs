/*
 * Drives the booster bonus view from a game preview. It loads the "View" view as soon as it is
 * constructed, and in OnInitialize it builds a PreviewGameModel from the preview's presentation
 * prize and seed, first sending a miss-out analytics event when the game runs in demo mode. The
 * view-loaded callback fills the view with coins and jackpot values and starts the reels animation
 * only if that model already exists, so the result depends on whether OnInitialize ran before the
 * view finished loading.
 */
using System.Threading;
using BonusGame.Api.Model.Dto;
using EventBus;
using JetBrains.Annotations;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models;
using BRITEVEX.BoosterBonusEpisodes2.Services;
using BRITEVEX.BoosterBonusEpisodes2.Views;
using SM.Game.API.ViewModels.HeroTapasBoosterPurchase;
using SM.Game.Command;
using BRITEVEX.GameSettings;
using SM.HeroTapasBooster.Feature.Command;
using SM.HeroTapasBooster.Feature.Models;
using BRITEVEX.InApp;
using BRITEVEX.Payments.API;
using BRITEVEX.SecondCurrency.API.Enum;
using SM.ShortDescriptions;
using SM.ShortDescriptions.Commands;
using SM.ShortDescriptions.Models;
using XLog;
using ProgressiveJackpot.UnlockableFeature.Rules;

namespace BRITEVEX.BoosterBonusEpisodes2.Controllers
{
    [UsedImplicitly]
    public class Episodes2BoosterBonusViewController : ControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("Episodes2BoosterBonusViewController");
        
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly IBoosterBonusEpisodes2Service _boosterBonusEpisodes2Service;
        private readonly IBoosterBonusEpisodes2Analytics _boosterBonusAnalytics;
        /// <summary>
        /// Fixed at construction by the UI controller; only Demo triggers the miss-out event.
        /// </summary>
        private readonly BonusGameApiLaunchMode _launchMode;

        private CancellationTokenSource _tokenSource;
        private BonusGameApiPreviewDto _bonusGameApiPreviewDto;
        private Episodes2BoosterBonusView _view;
        private PreviewGameModel _previewGameModel;
        /// <summary>
        /// Passed to the view in whole seconds: 1000 / 1000f gives 1, and a value such as 1500
        /// would be cut to 1 by the int cast.
        /// </summary>
        private int _awaitedJpMinDisplayTimeMs = 1000;

        public Episodes2BoosterBonusViewController(
            IEventBusService eventBusService,
            IViewContext viewContext,
            ICommandFactory commandFactory,
            IBoosterBonusEpisodes2Service boosterBonusEpisodes2Service,
            BonusGameApiPreviewDto bonusGameApiPreviewDto,
            IBoosterBonusEpisodes2Analytics boosterBonusEpisodes2Analytics,
            BonusGameApiLaunchMode launchMode)
        {
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
            _boosterBonusEpisodes2Service = boosterBonusEpisodes2Service;
            _bonusGameApiPreviewDto = bonusGameApiPreviewDto;
            _boosterBonusAnalytics = boosterBonusEpisodes2Analytics;
            _launchMode = launchMode;
            LoadView(viewContext);
        }

        protected override void OnInitialize()
        {
            _tokenSource = new CancellationTokenSource();

            // A null preview, which the service returns when its request fails, leaves
            // _previewGameModel null, so the view callback never initializes the UI.
            if (_bonusGameApiPreviewDto == null)
            {
                Logger.Warn("Bonus game preview is not available");
                return;
            }


            if (_launchMode == BonusGameApiLaunchMode.Demo)
            {
                // Reports the bonus type as the name of BonusType.SST, together with the launch
                // mode name and the preview's game UID.
                _boosterBonusAnalytics.SendBonusMissOut(BonusType.SST.ToString(),
                    _launchMode.ToString(),
                    _bonusGameApiPreviewDto.GameUID);
            }

            _previewGameModel = new PreviewGameModel(_bonusGameApiPreviewDto.PresentationPrize,
                _bonusGameApiPreviewDto.PresentationSeed);
        }

        protected override async void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        private void LoadView(IViewContext viewContext)
        {
            // The first callback receives the loaded view; the second runs when the view is
            // unloaded and detaches the exit handler.
            LoadView(viewContext, "View",
                v =>
                {
                    _view = (Episodes2BoosterBonusView) v;
                    // A missing model means either there was no preview or the view loaded before
                    // OnInitialize; in both cases the view is kept but shows nothing from the
                    // preview.
                    if (_previewGameModel == null)
                    {
                        return;
                    }
                    _view.InitUi(_previewGameModel.Coins,
                        _previewGameModel.JpGrand,
                        _previewGameModel.JpMajor,
                        _previewGameModel.JpMinor,
                        _previewGameModel.JpMini,
                        (int) (_awaitedJpMinDisplayTimeMs / 1000f));
                    
                    _view.ShowReelsAnimation();
                },
                c =>
                {
                    _view.ExitClicked -= OnExitClicked;
                });
        }
    }
}
