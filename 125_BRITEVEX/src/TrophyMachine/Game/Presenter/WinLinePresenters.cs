/*
 * Two presenters handle win lines after a spin. WinLineResetPresenter clears the view's win line
 * state and completes at once. WinLineUpdatePresenter gathers every prize and turns each one into
 * an icon and a localized amount text. It then plays the pay lines followed by the win line boxes,
 * once for auto spins, or repeatedly until cancelled otherwise. Spin, long-tap and close clicks
 * cancel the loop through a shared cancellation source, but only outside auto spin, and the first
 * completed box animation raises AnimationFirstIterationCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.FeatureMachineCommon.Bootstrap.Factories;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Utils;
using BRITEVEX.FeatureMachineCommon.Game.Interactor;
using BRITEVEX.TextResources;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    internal class WinLineResetPresenter : PresenterBase
    {
        readonly ITrophyMachineGameView _gameView;

        public WinLineResetPresenter(ITrophyMachineGameView gameView)
        {
            _gameView = gameView;
        }

        protected override Task OnInitialize()
        {
            _gameView.ResetWinLineState();
            
            Complete();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }

    internal class WinLineUpdatePresenter : PresenterBase
    {
        readonly ITrophyMachineGameView _gameView;
        readonly IWinLineUpdateInteractor _interactor;
        /// <summary>
        /// Maps a prize SkuId to its singular and plural texts. The -1 key is the fallback for any
        /// SkuId that is not listed.
        /// </summary>
        readonly Dictionary<SkuId, IDynamicTextSelector> _winLineTextSelectorsBySkuId;
        /// <summary>
        /// Used instead of the card pack text when the prize image is the gold card icon.
        /// </summary>
        readonly IDynamicTextSelector _goldCardTextSelector;
        readonly IMachineConfig _trophyMachineConfig;

        ITrophyMachinePayLinePresenter _payLinePresenter;

        bool _autoSpin;
        /// <summary>
        /// True only when there is a skin and the multiplier count equals the multi-spin limit. It
        /// is passed to the view with each win line animation.
        /// </summary>
        bool _multiplierSpin;

        /// <summary>
        /// Starts with an empty handler and is set to null after its first raise, so the handlers
        /// added before the first completed box animation run only once.
        /// </summary>
        public event Action AnimationFirstIterationCompleted = () => { };

        CancellationTokenSource _cancelationToken = new CancellationTokenSource();

        public WinLineUpdatePresenter(ITrophyMachineGameView gameView,
            IWinLineUpdateInteractor interactor,
            IDynamicTextSelectorFactory textSelectorFactory,
            IMachineConfig trophyMachineConfig,
            ITrophyMachinePayLinePresenter payLinePresenter,
            TrophyMachineAnimationPresenterParams parameters)
        {
            _gameView = gameView;
            // These subscriptions are removed in OnDispose. Without that, the view would keep
            // referencing this presenter and call into it after disposal.
            _gameView.SpinButtonClicked += CancelAnimations;
            _gameView.SpinButtonLongTap += CancelAnimations;
            _gameView.CloseButtonClicked += CancelAnimations;
            _interactor = interactor;
            _trophyMachineConfig = trophyMachineConfig;
            _payLinePresenter = payLinePresenter;
            _winLineTextSelectorsBySkuId = new Dictionary<SkuId, IDynamicTextSelector>
            {
                { (SkuId)(-1), textSelectorFactory.Create(AppResources.TrophyMachine_WinLineOther, AppResources.TrophyMachine_WinLineOther) },
                { InappId.SlotocardsPackStarterPack, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineSlotoCardsPackSingular, AppResources.TrophyMachine_WinLineSlotoCardsPackPlural) },
                { InappId.Wild, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineWildCardSingular, AppResources.TrophyMachine_WinLineWildCardPlural) },
                { InappId.BlastPick, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineBlastPickSingular, AppResources.TrophyMachine_WinLineBlastPickPlural) },
                { InappId.Hint, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineHintSingular, AppResources.TrophyMachine_WinLineHintPlural) },
                { InappId.Dice_Roll_1, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineDiceRollSingular, AppResources.TrophyMachine_WinLineDiceRollPlural) },
                { InappId.TrainTicket, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineTrainTicketSingular, AppResources.TrophyMachine_WinLineTrainTicketPlural) },
                { InappId.MegaBonanzaPack, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineMegaBonanzaSingular, AppResources.TrophyMachine_WinLineMegaBonanzaPlural) },
                { InappId.GemsBundle, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineGemsSingular, AppResources.TrophyMachine_WinLineGemsPlural) },
                { InappId.SlotoClubPoints, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineSlotoClubPointsSingular, AppResources.TrophyMachine_WinLineSlotoClubPointsPlural) },
                { InappId.StarDice, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineStarDiceSingular, AppResources.TrophyMachine_WinLineStarDicePlural) },
                { InappId.LevelBoom, textSelectorFactory.Create(AppResources.TrophyMachine_WinLineLevelBoomSingular, AppResources.TrophyMachine_WinLineLevelBoomPlural) }
            };
            _goldCardTextSelector = textSelectorFactory.Create(AppResources.TrophyMachine_WinLineGoldCardSingular, AppResources.TrophyMachine_WinLineGoldCardPlural);          
            
            // With null parameters both flags stay false, so the presenter behaves as a manual
            // spin without a multiplier.
            if (parameters != null)
            {   
                _autoSpin = parameters.AutoSpin;                
                _multiplierSpin = parameters.TrophySkin != null && parameters.MultiplierCountValue == _interactor.MultiSpinLimit;
            }
        }

        protected void CancelAnimations()
        {
	        // During auto spin this does nothing, even when OnDispose calls it, so an auto-spin
	        // pass is never cancelled from here.
	        if (!_autoSpin)
	        {
		        _cancelationToken.Cancel();    
	        }
            
        }

        protected override async Task OnInitialize()
        {
            // Complete runs only after the animations end; in manual mode that means after the
            // loop has been cancelled.
            await PrepareWinBoxAnimations();

            Complete();
        }

        async Task PrepareWinBoxAnimations()
        {
            var prizeModels = _interactor.GetAllPrizeModels();
            // WinLinesCount is set even when there are no prizes, so the view sees zero before the
            // early return.
            _gameView.WinLinesCount = prizeModels.Count;
            if (!prizeModels.Any())
            {
                return;
            }
            
            // Any animation from an earlier call is cancelled and a fresh source is created,
            // because a cancelled source cannot be reused.
            _cancelationToken.Cancel();    
            _cancelationToken = new CancellationTokenSource();
                        
            var winLineModels = new List<WinLineIconTextModel>();
            for (var index = 0; index < prizeModels.Count; index++)
            {
                var prize = prizeModels[index];
                var winIcon = _interactor.GetWinIcon(prize.WinLineId);
                var betString = GetWinLineString(prize);
                winLineModels.Add(new WinLineIconTextModel(prize.WinLineId, betString, winIcon));
            }

            await PlayWinBoxAnimations(winLineModels, _autoSpin);
        }

        async Task PlayWinBoxAnimations(List<WinLineIconTextModel> winLineModels, bool autoSpin)
        {
            if(autoSpin)
            {         
                // Pay lines play first, and the box animation starts only if nothing cancelled
                // during them.
                await _payLinePresenter?.ShowPayLinesAnimations(_cancelationToken.Token);                
                
                if (_cancelationToken.IsCancellationRequested)
                {
                    return;
                }

                await _gameView.AnimateWinLine(winLineModels, _multiplierSpin, _cancelationToken.Token)
                               .Then(TriggerFirstWinLineAnimationIterationCompleted, _cancelationToken.Token);
            }
            else
            {
                // Each pass plays the pay lines and then the boxes. Cancellation is checked before
                // each stage, so a click ends the loop at the next stage boundary.
                while (!_cancelationToken.IsCancellationRequested)
                {            
                    await _payLinePresenter?.ShowPayLinesAnimations(_cancelationToken.Token);            
                    if (_cancelationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    await _gameView.AnimateWinLine(winLineModels, _multiplierSpin, _cancelationToken.Token)
                                   .Then(TriggerFirstWinLineAnimationIterationCompleted, _cancelationToken.Token);                    
                }          
            }
        }

        void TriggerFirstWinLineAnimationIterationCompleted()
        {
            AnimationFirstIterationCompleted?.Invoke();
            // Later passes of the manual loop then find a null event and invoke nothing.
            AnimationFirstIterationCompleted = null;    
        }

        protected override void OnDispose()
        {
            _gameView.SpinButtonClicked -= CancelAnimations;
            _gameView.SpinButtonLongTap -= CancelAnimations;
            _gameView.CloseButtonClicked -= CancelAnimations;
            CancelAnimations();
        }

        string GetWinLineString(PrizeModel prize)
        {
            // An insignificant amount gives an empty text rather than a zero amount.
            if (prize.Amount.IsInsignificant())
            {
                return string.Empty;
            }

            var skuId = prize.SkuId;
            // Unlisted SkuIds fall back to the -1 entry, so the dictionary lookup in
            // GetTextSelector cannot miss.
            if (!_winLineTextSelectorsBySkuId.ContainsKey(skuId))
            {
                skuId = (SkuId)(-1);
            }

            return GetTextSelector(skuId, prize.ImageName).Resolve(prize.Amount);
        }

        IDynamicTextSelector GetTextSelector(SkuId skuId, string iconId)
        {
            // Only a card pack prize whose image name equals the formatted gold card asset name,
            // ignoring case, gets the gold card text. For example, with the format "win_{0}" and
            // the icon "gold", an image named "WIN_Gold" matches.
            if (skuId == InappId.SlotocardsPackStarterPack &&
                string.Format(_trophyMachineConfig.WinIconAssetNameFormat, _trophyMachineConfig.GoldCardIconName).EqualIgnoringCase(iconId))
            {
                return _goldCardTextSelector;
            }

            return _winLineTextSelectorsBySkuId[skuId];
        }
    }
}
