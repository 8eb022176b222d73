/*
 * Sits between the root controller and the view controller. It records the launch mode from the
 * incoming bonus data, fetches the preview for the "Bonus_Booster" game from
 * IBoosterBonusEpisodes2Service, and then creates an Episodes2BoosterBonusViewController with the
 * preview, the launch mode and its shared services. InitData must run before OnInitialize, because
 * the mode it sets is handed on to the view controller.
 */
using System;
using System.Threading;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Core.Utils;
using EventBus;
using JetBrains.Annotations;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer;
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
    public class Episodes2BoosterBonusUiController : ControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("Episodes2BoosterBonusUiController");
        
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly IBoosterBonusEpisodes2Service _boosterBonusEpisodes2Service;
        private readonly IBoosterBonusEpisodes2Analytics _boosterBonusAnalytics;

        private CancellationTokenSource _tokenSource;
        private BonusGameApiLaunchMode _launchMode;
        private BonusGameApiPreviewDto _bonusGameApiPreviewDto;

        public Episodes2BoosterBonusUiController(
            IEventBusService eventBusService,
            ICommandFactory commandFactory,
            IBoosterBonusEpisodes2Service boosterBonusEpisodes2Service,
            IBoosterBonusEpisodes2Analytics boosterBonusEpisodes2Analytics)
        {
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
            _boosterBonusEpisodes2Service = boosterBonusEpisodes2Service;
            _boosterBonusAnalytics = boosterBonusEpisodes2Analytics;
        }

        /// <summary>
        /// Maps the bonus data's launch mode onto the API enum: Demo stays Demo and every other
        /// value becomes GamePlay.
        /// </summary>
        public void InitData(BonusGameData bonusGameData)
        {
            _launchMode = bonusGameData.LaunchMode == BonusGameLaunchMode.Demo
                ? BonusGameApiLaunchMode.Demo
                : BonusGameApiLaunchMode.GamePlay;
        }

        /// <summary>
        /// Because this is async void, the lifecycle call returns at the first await, and the child
        /// is added later, once the preview arrives.
        /// </summary>
        protected override async void OnInitialize()
        {
            _tokenSource = new CancellationTokenSource();
            // GetGamePreview returns null on failure; the null preview is still handed on, and the
            // view controller then logs a warning and skips its setup.
            _bonusGameApiPreviewDto = await _boosterBonusEpisodes2Service.GetGamePreview("Bonus_Booster");

            // Guards against this controller having been stopped or disposed while the preview
            // request was pending.
            if (IsControllerAlive)
            {
                AddController(new Episodes2BoosterBonusViewController(
                    _eventBusService,
                    ViewContext,
                    _commandFactory,
                    _boosterBonusEpisodes2Service,
                    _bonusGameApiPreviewDto,
                    _boosterBonusAnalytics,
                    _launchMode));
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
