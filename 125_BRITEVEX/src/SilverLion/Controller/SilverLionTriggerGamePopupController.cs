/*
 * Shows the offer popup for a tap game and completes with the player's answer as a bool. The flow
 * loads the popup assets, starts loading the game assets without waiting for them, creates and
 * shows the popup, and then acts on the answer before completing with it. Any exception, a failed
 * load, a null popup or a stopped controller completes with false.
 */
#region using directives

using System;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using SF.Common.Controllers.Infra;
using SF.Common.Metrica;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.UnityServices.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.SilverLion.Command;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Service;
using BRITEVEX.SilverLion.View.Popup;
using BRITEVEX.UserBonuses.API;
using XLog;

#endregion

namespace BRITEVEX.SilverLion.Controller
{
    public class SilverLionTriggerGamePopupController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionTriggerGamePopupController));

        private readonly ICommandFactory                 _commandFactory;
        private readonly IUserBonusService               _userBonusService;
        private readonly ISilverLionTapsGameService      _tapsGameService;
        private readonly SilverLionTriggerPopupData      _data;

        public SilverLionTriggerGamePopupController(
            SilverLionTriggerPopupData   data,
            IUIFactory                   uiFactory,
            IOverlayFactory              overlayFactory,
            ICommandFactory              commandFactory,
            IUserBonusService            userBonusService,
            ISilverLionTapsGameService   tapsGameService) : base(uiFactory, overlayFactory)
        {
            _data          = data;
            
            _commandFactory   = commandFactory;
            _userBonusService = userBonusService;
            _tapsGameService  = tapsGameService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The flow keeps running after OnStart returns; RunPopupFlow catches any exception and
            // completes with false.
            RunPopupFlow();
        }

        private async Task RunPopupFlow()
        {
            try
            {
                await StartPopupFlow();
            }
            catch (Exception e)
            {
                Log.Log(LogLevel.Error, "Popup flow failed: " + e);
                Complete(false);
            }
        }

        private async Task StartPopupFlow()
        {
            // A failed load or a stopped controller completes with false before any view is
            // created.
            var areAssetsLoaded = await _commandFactory.Get<SilverLionLoadAssetsCommand>()
                .Execute("silver_lion_play_offer_popup", StopToken);

            if (!IsControllerAlive || !areAssetsLoaded)
            {
                Complete(false);
                return;
            }
            
            Log.Log(LogLevel.Info, "Request assets for tag: silver_lion_game_2_0 with" +
                     " timeout: 60");
            
            //We should load it ASAP! And don't wait when it will be loaded!
            _commandFactory.Get<SilverLionLoadAssetsCommand>()
                .Execute("silver_lion_game_2_0", StopToken, 
                    60);

            // A null popup or a controller that stopped during creation disposes any popup that
            // was created and completes with false.
            var popup = await UIFactory.CreateAndInitializeAsync<TriggerSilverLionGamePopup>(StopToken);

            if (!IsControllerAlive || popup == null)
            {
                popup.DisposeIfNotNull();
                Complete(false);
                return;
            }

            // The awaited result's Result holds the player's choice, where true means start the
            // game.
            var needToStartGameResult = await this.ShowPopup(popup, ViewContext,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());

            if (!IsControllerAlive)
            {
                Complete(false);
                return;
            }
            
            // The choice is acted on before Complete, so bonus collection finishes before the
            // caller moves on to the game flow.
            await OnUserChoice(needToStartGameResult.Result);

            Complete(needToStartGameResult.Result);
        }

        /// <summary>
        /// Accepting a restored game or declining a new one sends nothing here; the bonus id and
        /// game id both come from the popup data.
        /// </summary>
        private async Task OnUserChoice(bool needToStartGame)
        {
            if (needToStartGame && !_data.IsRestoring)
            {
                await _userBonusService.Collect(_data.BonusId, BonusTypeId.SilverLionTapGame);
            }
            else if (!needToStartGame && _data.IsRestoring)
            {
                _tapsGameService.RejectPlayOffer(_data.GameId);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
