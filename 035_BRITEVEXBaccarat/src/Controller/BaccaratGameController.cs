/*
 * Runs one baccarat game session. It loads the game model if none was passed, creates the game
 * view and shows it as a popup until it closes, then completes with true unless the player skipped
 * the game. When the view opens, PopupOpened either lets play begin directly or, for special chip
 * amounts, runs the coin animation and asks the server to start or ignore the game. PlayRound
 * sends each round's bets and feeds the result and card views back to the view. ShowEndPopup shows
 * a win or lose popup, credits any win to the balance and closes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Baccarat.Context;
using BRITEVEX.Baccarat.Model;
using BRITEVEX.Baccarat.Registration;
using BRITEVEX.Baccarat.Service;
using BRITEVEX.Baccarat.UI.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.TextResources;
using Monosyne.Audio;
using XLog;
using static BRITEVEX.AutofacExtensions.Controllers.ControllerExtensions;
using Unit = Monosyne.Unit;

#pragma warning disable 4014

namespace BRITEVEX.Baccarat.Controller
{
    public class BaccaratGameController : BaccaratControllerBase
    {
        /// <summary>
        /// Feature id used to load the model when neither a model nor a game guid was supplied.
        /// </summary>
        private const string FeatureId = "lobby-mfe-baccarat";

        private static readonly Logger Log = LogManager.Default.GetLogger("BaccaratInfoController");

        private readonly GenericCommandProxy _commandProxy;

        private readonly Game _game;
        private readonly IGamerSettings _gamerSettings;
        private readonly IBalance _balance;

        /// <summary>
        /// Bet names from the view are sent as their index in this array: "TIE" becomes 2, and a
        /// name not listed becomes -1.
        /// </summary>
        private static readonly string[] UserSelection = {"BANKER_PAIR", "BANKER", "TIE", "PLAYER", "PLAYER_PAIR"};

        public class Parameters
        {
            public readonly int SkuId;
            public readonly string GameGuid;
            public readonly BaccaratGameModel GameModel;

            public Parameters(int skuId, string gameGuid, BaccaratGameModel gameModel)
            {
                SkuId = skuId;
                GameGuid = gameGuid;
                GameModel = gameModel;
            }
        }

        /// <summary>
        /// An empty guid means the model is looked up by FeatureId, after which this is replaced
        /// with the loaded model's guid.
        /// </summary>
        private string _gameGuid;
        private BaccaratGameView _baccaratView;
        /// <summary>
        /// Round number sent with each play request. It starts from the model and is updated from
        /// every round response.
        /// </summary>
        private int _round;
        /// <summary>
        /// Total win of the last round that was played, read by ShowEndPopup.
        /// </summary>
        private double _winAmount;

        /// <summary>
        /// Set when this controller had to load the model itself. It turns off the chip animation
        /// and lets the player close the view.
        /// </summary>
        private bool _mfeMode;
        
        /// <summary>
        /// Set when the player declines the game and cleared if the ignore request fails. It
        /// decides the completion result.
        /// </summary>
        private bool _userSkippedGame;

        public BaccaratGameController(Parameters gameParams,
                                      BaccaratResourceActivator activator,
                                      GenericCommandProxy commandProxy,
                                      IUIFactory uiFactory,
                                      Game game,
                                      IGamerSettings gamerSettings,
                                      IOverlayFactory overlayFactory,
                                      IBaccaratService baccaratService,
                                      IObservableMachineViewContext observableViewContext,
                                      IBaccaratContext context,
                                      IBalanceProvider balanceProvider,
                                      BaccaratConfigActivator configActivator)
            : base(uiFactory, overlayFactory, baccaratService, observableViewContext, context)
        {
            // The resource provider and config are chosen per SKU id. The provider must be set
            // here because the base OnInitialize uses it.
            ResourceProvider = activator.Activator.Invoke(gameParams.SkuId);
            Config = configActivator.Activator.Invoke(gameParams.SkuId);

            _commandProxy = commandProxy;
            _game = game;
            _gamerSettings = gamerSettings;
            
            _balance = balanceProvider.Balance;

            _gameGuid = gameParams.GameGuid;
            GameModel = gameParams.GameModel;
        }

        protected override void OnStart()
        {
            base.OnStart();

            ShowBaccaratGame();
        }

        protected override void OnDispose() => _baccaratView.DisposeIfNotNull();

        private async void ShowBaccaratGame()
        {
            // The view context stays locked and an overlay stays visible only while the model
            // loads and the view is created.
            using(var lockedContext = await ViewContext.Lock())
            using(OverlayFactory.Show(lockedContext))
            {
                if(GameModel == BaccaratGameModel.Empty)
                {
                    if(_gameGuid == string.Empty)
                    {
                        GameModel = await BaccaratService.GetBaccaratGameModelByFeatureId(FeatureId);
                        _gameGuid = GameModel.Guid;
                    }
                    else
                    {
                        GameModel = await BaccaratService.GetBaccaratGameModelByGuid(_gameGuid);
                    }
                    
                    _mfeMode = true;
                }

                _round = GameModel.Round;

                if(IsControllerAlive)
                {
                    if(GameModel != BaccaratGameModel.Empty)
                    {
                        _baccaratView = await ResourceProvider.CreateBaccaratGame();
                    }
                    else
                    {
                        Log.Error($@"Failed to get MFE baccarat game model for id: {(_gameGuid == string.Empty ? FeatureId : _gameGuid)}, model is empty");
                    }
                }
            }

            // If the model stayed empty or the controller stopped, no view is shown and the
            // controller completes at once.
            if(IsControllerAlive && (_baccaratView != null))
            {
                _baccaratView.ProcessGameRoundEvent += PlayRound;
                _baccaratView.GameFinishedEvent += ShowEndPopup;
                _baccaratView.ToggleSoundEvent += ToggleSound;
                _baccaratView.Opened += PopupOpened;

                await ShowBaccaratPopup(GameModel, _baccaratView, useObservableViewContext: false, showCoinAnimation: false); //игра нативная, должна быть в родительском стеке

                _baccaratView.ProcessGameRoundEvent -= PlayRound;
                _baccaratView.GameFinishedEvent -= ShowEndPopup;
                _baccaratView.ToggleSoundEvent -= ToggleSound;
                _baccaratView.Opened -= PopupOpened;

                _baccaratView = null;
            }

            // Completes with false only when the player skipped the game and the ignore request
            // did not fail.
            Complete(complete: !_userSkippedGame);
        }

        private async void PopupOpened()
        {
            // The animation runs only outside _mfeMode, only for chip amounts listed in
            // SpecialScores, and only while the game is not yet played or the chips are at the
            // maximum.
            bool showAnimation = (!_mfeMode && Config.SpecialScores.Keys.Contains(GameModel.ChipsAmount)) 
                                 && (GameModel.State != "IS_PLAYED" || GameModel.ChipsAmount == Config.MaxChipsAmount);

            if(showAnimation)
            {
                // For example, with ChipsAmount 10 and SpecialScores[10] equal to 3, progress
                // starts at 7 and the coin animation below receives 8.
                _baccaratView.SetChipProgressData(GameModel.ChipsAmount - Config.SpecialScores[GameModel.ChipsAmount]);
            }

            _baccaratView.SetSoundButtonState(_gamerSettings.SoundsEnabled.Value);
            // The close option is offered only in _mfeMode.
            await _baccaratView.Show(allowClose: _mfeMode);

            if(IsControllerAlive)
            {
                if(showAnimation)
                {
                    await _baccaratView.ShowCoinAnimation(GameModel.ChipsAmount - Config.SpecialScores[GameModel.ChipsAmount] + 1);

                    if(IsControllerAlive && GameModel.ChipsAmount != Config.FirstSpecialScore)
                    {
                        await _baccaratView.ShowMoreCoins();
                    }

                    if(IsControllerAlive)
                    {
                        await ProcessGame();
                    }
                }
                else
                {
                    // Without the animation, play begins with no start or ignore request to the
                    // server.
                    _baccaratView.Play();
                }
            }
        }

        private async Task ProcessGame()
        {
            bool isResponseSuccess = true;

            // At the maximum chip amount the game starts without asking. Otherwise the view's
            // Confirm dialog, given the special score for the current amount, decides between
            // starting and ignoring.
            if(GameModel.ChipsAmount == Config.MaxChipsAmount || await ShouldStartGame())
            {
                if(IsControllerAlive)
                {
                    var model = await BaccaratService.StartGame(_gameGuid);

                    isResponseSuccess = await CheckServerResponse(model);
                }

                if(IsControllerAlive && isResponseSuccess)
                {
                    _baccaratView.Play();
                }
            }
            else
            {
                if(IsControllerAlive)
                {
                    var model = await BaccaratService.IgnoreGame(_gameGuid);

                    // Set before the response is checked. CheckServerResponse clears it again on
                    // an empty model, so a failed ignore still completes as true.
                    _userSkippedGame = true;

                    isResponseSuccess = await CheckServerResponse(model);
                }

                if(IsControllerAlive && isResponseSuccess)
                {
                    _baccaratView.DoClose(Unit.Nothing);
                }
            }
        }

        private Task<bool> ShouldStartGame() => _baccaratView.Confirm(Config.SpecialScores[GameModel.ChipsAmount]);

        private async void PlayRound(List<string> bets, BaccaratGameView view)
        {
            // The current round number is sent with the bets. An empty round model counts as
            // failure and cancels the round in the view.
            var model = await BaccaratService.PlayGame(_gameGuid, 
                                                       bets.Select((i) => Array.IndexOf(UserSelection, i)).ToArray(), 
                                                       _round);

            if(IsControllerAlive && model != BaccaratGameRoundModel.Empty)
            {
                _round = model.Round;
                _winAmount = model.TotalWin;
                var cardResources = await CreateCardsResource(model.RoundCards);

                if(IsControllerAlive)
                {
                    view.PlayGameRoundWithData(model, cardResources);
                }
            }
            else if(IsControllerAlive)
            {
                view.CancelPlayGameRound();
            }
        }

        /// <summary>
        /// Creates one card view per card, one after another in input order, each named "card_"
        /// followed by the card's suit.
        /// </summary>
        private async Task<List<BaccaratCardView>> CreateCardsResource(List<CardModel> cards)
        {
            var resources = new List<BaccaratCardView>();

            foreach(var card in cards)
            {
                var resource = await ResourceProvider.CreateBaccaratCard($"card_{card.Suit}");
                resources.Add(resource);
            }

            return resources;
        }

        private async void ShowEndPopup()
        {
            // A win that IsInsignificant judges insignificant at 0.01 counts as a loss: the lose
            // popup is shown and the balance is left unchanged.
            var significant = !_winAmount.IsInsignificant(0.01);
            var popup = significant
                ? await ResourceProvider.CreateWinPopup(_winAmount)
                : await ResourceProvider.CreateLosePopup();

            if(IsControllerAlive)
            {
                await this.ShowPopup(popup, ViewContext.CreateChild());
            }

            if(IsControllerAlive)
            {
                if(significant)
                {
                    // The balance changes only after the result popup closes. The win is added to
                    // the real balance and the delta is decreased by the same amount.
                    _balance.SetRealBalanceSilent(_balance.RealBalance + _winAmount, _winAmount);
                    _balance.DecreaseDelta(_winAmount);
                }
                
                _baccaratView.DoClose(Unit.Nothing);
            }
        }

        /// <summary>
        /// For an empty model, shows the contact-support popup in the observable context, closes
        /// the game view and returns false. Any other model returns true.
        /// </summary>
        private async Task<bool> CheckServerResponse(BaccaratGameModel model)
        {
            if(IsControllerAlive && model == BaccaratGameModel.Empty)
            {
                await _commandProxy.Execute("ServicePopups",
                                            "ContactSupport",
                                            new ContactSupportBusCommandParams(ObservableViewContext.ViewContext.CreateChild(StopToken),
                                                                               new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots,
                                                                                                       AppResources.SomethingWentWrong,
                                                                                                       AppResources.Popups_btnName_Ok)));

                // A failed request is not counted as a skip, so the controller completes as true.
                _userSkippedGame = false;

                _baccaratView.DoClose(Unit.Nothing);
                
                return false;
            }

            return true;
        }

        private void ToggleSound()
        {
            _gamerSettings.SoundsEnabled.Value = !_gamerSettings.SoundsEnabled.Value;
            // Master volume is set to full or silent to match the new setting.
            _game.Platform.AudioDevice.MasteringVoice.Volume = _gamerSettings.SoundsEnabled.Value ? 1 : 0;
            _baccaratView.SetSoundButtonState(_gamerSettings.SoundsEnabled.Value);
        }
    }
}
