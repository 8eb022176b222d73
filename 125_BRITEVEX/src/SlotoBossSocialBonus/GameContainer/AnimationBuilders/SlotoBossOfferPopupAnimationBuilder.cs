/*
 * Builds the animation sequences for an offer popup and a final keep-or-trade popup: the
 * offer-choosing round, the improved-offer popup after boosters, and the trade round that ends
 * with a vault reveal. Public entry points take round data and an IAnimationBuilder, then queue
 * state changes, texts, sounds and button touchability onto it, with private helpers doing the
 * per-object work. One opened flag ties the methods together: opening and hiding run once per
 * change, the background music follows the flag, and selection animations play only while it is
 * set. Prize-pool figures arrive through a request event and are written by a separate action
 * built when the response comes back.
 */
using System;
using System.Linq;
using Linq.Extras;
using Monosyne.Actions.Interval;
using Monosyne.Tools.Utils;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SlotoBossSocialBonus.Contracts;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossOfferPopupAnimationBuilder : SlotoBossAnimationBuilderBase
    {
        /// <summary>
        /// Switches between offer and regular background music whenever the opened flag changes.
        /// </summary>
        private readonly SlotoBossSoundAnimationBuilder _sound;
        /// <summary>
        /// Used only to highlight the last vault when the last-round popup is shown.
        /// </summary>
        private readonly SlotoBossVaultsPickingAnimationBuilder _vaultsPicking;
        /// <summary>
        /// When true, the live offer popup and formula are shown even if the current player is not
        /// active.
        /// </summary>
        private readonly bool _inRoom;
        /// <summary>
        /// Machine id and chips state key are sent in every prize-pool request, both for the
        /// formula and for the start-prize text of the trade popup.
        /// </summary>
        private readonly int _machineId;
        private readonly string _chipsStateKey;
        /// <summary>
        /// Picks which voice-over clip plays when a popup appears.
        /// </summary>
        private readonly Random _random;


        private readonly SlotoBossBoostersAnimationBuilder _boosters;
        /// <summary>
        /// Offer and trade timers drive the same timer objects and differ only in their completion
        /// animation: the offer one animates the take-it and leave-it buttons, the trade one
        /// animates the keep and trade buttons.
        /// </summary>
        private readonly SlotoBossTimerAnimationBuilder _offerTimer;
        private readonly SlotoBossTimerAnimationBuilder _tradeTimer;

        /// <summary>
        /// Whether the offer popup is shown. OpenOfferPopup and HideOfferPopup act only when this
        /// changes, so repeated calls queue nothing. The selection animations in UpdateOfferPopup
        /// and UpdateTradePopup are skipped while it is false.
        /// </summary>
        private bool _offerPopupIsOpened;


        public SlotoBossOfferPopupAnimationBuilder(IAnimationPlayer animationPlayer, Random random, SlotoBossBoostersAnimationBuilder boosters, SlotoBossSoundAnimationBuilder sound, SlotoBossVaultsPickingAnimationBuilder vaultsPicking, bool inRoom, int machineId, string chipsStateKey)
        {
            _sound = sound;
            _vaultsPicking = vaultsPicking;
            _inRoom = inRoom;
            _machineId = machineId;
            _chipsStateKey = chipsStateKey;
            _random = random;
            _boosters = boosters;
            _offerTimer = new SlotoBossTimerAnimationBuilder(Objects.OfferTimer, Objects.OfferTimerTxt, Objects.OfferTimerBackground, animationPlayer, Constants.TimerCompleteDuration, OfferTimerCompleteAnimation);
            _tradeTimer = new SlotoBossTimerAnimationBuilder(Objects.OfferTimer, Objects.OfferTimerTxt, Objects.OfferTimerBackground, animationPlayer, Constants.TimerCompleteDuration, TradeTimerCompleteAnimation);
        }

        /// <summary>
        /// Puts the pressed button into its "down" state. UserChoose values 24 to 27 are the same
        /// numbers as the item_24 to item_27 button objects in Objects, and any other value queues
        /// nothing.
        /// </summary>
        public void BuildClickAnimation(UserActionResult userResult, IAnimationBuilder builder)
        {
            switch (userResult.UserChoose)
            {
                case 24:
                    builder.State.ChangeState("item_24", States.BtnClickState, false);
                    break;
                case 25:
                    builder.State.ChangeState("item_25", States.BtnClickState, false);
                    break;
                case 26:
                    builder.State.ChangeState("item_26", States.BtnClickState, false);
                    break;
                case 27:
                    builder.State.ChangeState("item_27", States.BtnClickState, false);
                    break;
            }
        }

        /// <summary>
        /// The flag is set before SwitchOfferSound, which reads it, so the offer background music
        /// is chosen. Swapping the two lines would play the regular music instead.
        /// </summary>
        public void OpenOfferPopup(IAnimationBuilder builder)
        {
            if (_offerPopupIsOpened) return;
            _offerPopupIsOpened = true;
            SwitchOfferSound(builder);
            builder.State.ChangeState(Objects.OfferPopupId, States.ShowPopupState, false);
        }

        /// <summary>
        /// The flag is cleared before SwitchOfferSound so the regular music resumes. The wolf
        /// breathing loop is stopped and the hide state is waited on before the music switches.
        /// </summary>
        public void HideOfferPopup(IAnimationBuilder builder)
        {
            if (!_offerPopupIsOpened) return;
            _offerPopupIsOpened = false;
            builder.Sound.StopSound(Objects.WolfIdleSound).State.WaitState(Objects.OfferPopupId, States.HidePopupState);
            SwitchOfferSound(builder);
        }

        /// <summary>
        /// Fills every text and panel first, then shows the accepted variant through the
        /// no-argument ShowPopupWithAppearAnimation. Only after ShowImprovePopupDelay does pop_ups
        /// switch to the improve state, so the new values are already in place when it appears.
        /// </summary>
        public void ShowImproveOfferPopup(SlotoBossData data, IAnimationBuilder builder,
            IActionFactoryContainer actionFactory)
        {
            UpdateDiamondPanel(data, builder);
            UpdateOfferFormula(data, builder, actionFactory);
            _boosters.UpdateMyOffer(data.Offer, builder);
            UpdateMyOfferForImprovePopup(data.Offer, builder);
            UpdateOfferForOfferChoosingPopup(data.Offer, builder);
            UpdateOfferHistory(data.OfferHistory, builder);
            ShowPopupWithAppearAnimation(builder);
            builder.General
                .Delay(Constants.ShowImprovePopupDelay)
                .State
                .ChangeState(Objects.OfferPopups, States.ImproveOfferPopupState, false);
        }

        /// <summary>
        /// Writes the offer as a multiplier into the booster text of the offer popup.
        /// </summary>
        private void UpdateMyOfferForImprovePopup(int offer, IAnimationBuilder builder)
        {
            builder.Text.ChangeText(Objects.MyOfferImproveTxt, MultiplierFormatter.Format(offer));
        }

        /// <summary>
        /// Both offer buttons are made untouchable before anything else is queued and are set again
        /// at the end from IsCurrentPlayerActive, so an inactive player always ends with them
        /// untouchable. The popup is rebuilt only at the start of a choosing round, and the choice
        /// animation plays only in the current player's offer round, after the timer's anticipation
        /// is stopped.
        /// </summary>
        public void ProcessChoosingOffer(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            SetOfferBtnTouchable(builder, false);
            if (data.IsStartOfferChoosingRound)
            {
                var withBoosters = !data.Boosters.IsNullOrEmpty();
                ShowOfferPopup(data, builder, actionFactory);
                _boosters.HideBoosterPopupIfShown(builder);
                UpdateMyOfferAnimation(data.IsCurrentPlayerActive, withBoosters, data.Offer, builder);
            }
            UpdateTimer(_offerTimer, data, builder, actionFactory);
            if (data.IsCurrentPlayerOfferRound)
            {
                _offerTimer.StopAnticipation(builder);
                UpdateOfferPopup(data, builder);
            }
            SetOfferBtnTouchable(builder, data.IsCurrentPlayerActive);
        }

        /// <summary>
        /// Mirrors ProcessChoosingOffer for the keep and trade buttons. The trade popup is built
        /// only when IsLevelStarted is true, and the choice or reveal runs in the current player's
        /// trade round or once the game is over.
        /// </summary>
        public void ProcessTradeRoundAnimation(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            SetTradeBtnTouchable(builder, false);
            if (data.IsLevelStarted)
            {
                ShowTradePopup(data, builder, actionFactory);
            }
            UpdateTimer(_tradeTimer, data, builder, actionFactory);
            if (data.IsCurrentPlayerTradeRound || data.GameOver)
            {
                _tradeTimer.StopAnticipation(builder);
                UpdateTradePopup(data, builder);
            }
            SetTradeBtnTouchable(builder, data.IsCurrentPlayerActive);
        }

        /// <summary>
        /// Waits for the last-round popup's show state before the last vault is highlighted.
        /// </summary>
        public void ShowLastRound(SlotoBossData data, IAnimationBuilder builder)
        {
            builder.State.WaitState(Objects.LastRoundPopupId, States.LastRoundPopupShowState);
            _vaultsPicking.HighlightLastVault(data, builder);
        }

        public void StopWolfIdleSound(IAnimationBuilder builder)
        {
            builder.Sound.StopSound(Objects.WolfIdleSound);
        }

        /// <summary>
        /// Every panel is reset to default first, so only the current boosters stay lit. Each
        /// booster's type name is lowercased into both the object and the state: a type named Red
        /// gives object offer_pop_up/red_diamond and state red_show. A booster repeated in the list
        /// simply repeats the same change.
        /// </summary>
        private void UpdateDiamondPanel(SlotoBossData data, IAnimationBuilder builder)
        {
            ClearDimondPanel(builder);
            data.Boosters.Each(
                b =>
                {
                    var objName = b.Type.ToString().ToLower();
                    builder.State.ChangeState(string.Format(Objects.DiamondPanelPattern, objName),
                        string.Format("{0}_show", objName), false);
                });
        }

        /// <summary>
        /// Resets the blue, red and green panels inside one parallel group.
        /// </summary>
        private void ClearDimondPanel(IAnimationBuilder builder)
        {
            builder.Group.Parallel(
                () =>
                {
                    builder.State.ChangeState(Objects.BlueDiamondPanel, States.DiamondPanelDefaultState, false)
                        .State.ChangeState(Objects.RedDiamondPanel, States.DiamondPanelDefaultState, false)
                        .State.ChangeState(Objects.GreenDiamondPanel, States.DiamondPanelDefaultState, false);
                });
        }

        /// <summary>
        /// A player who is active, or in a room, sees the live offer; anyone else sees the
        /// accepted-offer formula, built from their own multiplier. The prize pool comes from an
        /// async request to "BRITEVEX.Chips", and the texts are written only when the response arrives.
        /// </summary>
        private void UpdateOfferFormula(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            // The same flag chooses both the formula state and which multiplier is passed to the
            // response callback.
            var isPlayerActiveOrInRoom = data.IsCurrentPlayerActive || _inRoom;
            builder.State.ChangeState(Objects.OfferFormulaAccepted,
                     isPlayerActiveOrInRoom ? States.OfferFormulaState : States.OfferFormulaAcceptedState, false)
                 .Event.PublishRequestEvent<ResponsePrizePoolDto>(
                     "GetPrizePoolData",
                     new RequestPrizePoolDto
                     {
                         MachineId = _machineId,
                         StateKey = _chipsStateKey,
                     },
                     "BRITEVEX.Chips",
                     response => GetUpdateOfferFormulaAction(response, isPlayerActiveOrInRoom ? data.Offer : data.CurrentPlayer.Multiplier, actionFactory));
        }

        /// <summary>
        /// Runs inside the response callback, where the caller's builder is not available, so it
        /// creates its own series builder from the factory container and returns the built action.
        /// For Amount 1000 and offer 3 the text is the formatted 1000, then " x ", the formatted 3,
        /// " = " and the formatted 3000.
        /// </summary>
        private AbstractIntervalAction GetUpdateOfferFormulaAction(ResponsePrizePoolDto dto, int offer, IActionFactoryContainer actionFactory)
        {
            var builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactory);
            var startPrize = Formatter.Format(dto.Amount);
            var formattedOffer = Formatter.Format(offer);
            var formattedFormula = Formatter.Format(dto.Amount * offer);
            const string formulaPattern = "{0} x {1} = {2}";
            var formulaTxt = string.Format(formulaPattern, startPrize, formattedOffer, formattedFormula);
            // The same text goes to both the live and the accepted formula objects, so either
            // popup variant shows it.
            return builder.Text.ChangeText(Objects.OfferFormula, formulaTxt)
                .Text.ChangeText(Objects.AcceptedOfferFormulaTxt, formulaTxt)
                .Build();
        }

        /// <summary>
        /// The history length chooses the state, and each entry fills the text at its own index.
        /// For offers [2, 4, 3] the state is previous_offer_3 and texts previous_offers_txt_0 to
        /// previous_offers_txt_2 receive the formatted 2, 4 and 3.
        /// </summary>
        private void UpdateOfferHistory(int[] offerHistory, IAnimationBuilder builder)
        {
            const string previousOfferTxtpattern = "offer_pop_up/previous_offers_txt_{0}";
            const string previousOfferHistoryTxtpattern = "previous_offer_{0}";
            builder.State.ChangeState(Objects.OfferHistory, string.Format(previousOfferHistoryTxtpattern, offerHistory.Length), false);
            offerHistory.Each((offer, index) => builder.Text.ChangeText(string.Format(previousOfferTxtpattern, index), MultiplierFormatter.Format(offer)));
        }

        /// <summary>
        /// Writes the offer to both the live and the accepted my-offer texts, whichever one is
        /// visible.
        /// </summary>
        private void UpdateOfferForOfferChoosingPopup(int offer, IAnimationBuilder builder)
        {
            builder.Text.ChangeText(Objects.MyOfferTxt, MultiplierFormatter.Format(offer))
                .Text.ChangeText(Objects.AcceptedMyOfferTxt, MultiplierFormatter.Format(offer));
        }

        private static void SetTradeBtnTouchable(IAnimationBuilder builder, bool isTouchable)
        {
            builder.Button.SetTouchable(Objects.KeepBtn, isTouchable)
                .Button.SetTouchable(Objects.TradeBtn, isTouchable);
        }

        /// <summary>
        /// The order matters: button states and texts are set before the popup appears, and the
        /// popup is opened last, which also switches the background music.
        /// </summary>
        private void ShowTradePopup(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            UpdateUserActivityStatesLastLevel(data.IsCurrentPlayerActive, builder);
            UpdatePreviousOfferInfo(data, builder, actionFactory);
            SetTradePopupVaultsId(data, builder);
            ShowTradePopupWithAppearAnimation(builder);
        }


        /// <summary>
        /// SelectedItem 26 is keep and 27 is trade, the same numbers as KeepBtn and TradeBtn. Other
        /// values leave the buttons as they are.
        /// </summary>
        private void UpdateTradePopup(SlotoBossData data, IAnimationBuilder builder)
        {
            if (!_offerPopupIsOpened) return;
            if (data.IsCurrentPlayerTradeRound)
            {
                switch (data.CurrentPlayer.SelectedItem)
                {
                    case 26:
                        KeepChosenAnimation(builder);
                        break;
                    case 27:
                        TradeChosenAnimation(builder);
                        break;
                }
            }
            // The reveal needs game over, a current player and an offer not taken, so players who
            // took an offer get no vault reveal.
            if (data.GameOver && data.CurrentPlayer != null && data.CurrentPlayer.IsOfferNotTaken)
            {
                UpdateKeepTradeMultipliers(data, builder);
                builder.Sound.PlaySound(Objects.SoundLastVaultOpening, false);
                // Equal to the keep multiplier means the kept vault won, unless both multipliers
                // are equal and the trade was chosen. Any other case shows the trade vault.
                if (data.CurrentPlayer.Multiplier == data.KeepMultiplier
                    && !(data.KeepMultiplier == data.TradeMultiplier && data.CurrentPlayer.SelectedItem == 27))
                {
                    KeepShowAnimation(builder);
                }
                else
                {
                    TradeShowAnimation(builder);
                }
            }
        }

        /// <summary>
        /// Plays the alarm, waits for the timer shake to finish, then starts the attention
        /// animation on the keep and trade buttons.
        /// </summary>
        private static void TradeTimerCompleteAnimation(IAnimationBuilder builder)
        {
            builder.Sound.PlaySound(Objects.AlarmSound, false)
                .State
                .WaitState(Objects.OfferTimer, States.ShakeTimerSate)
                .State.ChangeState(Objects.KeepBtn, States.BtnAnimState, false)
                .State.ChangeState(Objects.TradeBtn, States.BtnAnimState, false);
        }

        /// <summary>
        /// The chosen trade button shows its win state and the other button is disabled.
        /// </summary>
        private void TradeChosenAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.KeepBtn, States.BtnDisableState, false)
                .State.ChangeState(Objects.TradeBtn, States.BtnWinState, false);
        }

        /// <summary>
        /// The chosen keep button shows its win state and the other button is disabled.
        /// </summary>
        private void KeepChosenAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.KeepBtn, States.BtnWinState, false)
                .State.ChangeState(Objects.TradeBtn, States.BtnDisableState, false);
        }

        /// <summary>
        /// The other vault is hidden while the win animation of the revealed vault is waited on,
        /// then the wolf reacts with the right-choice animation. Keep uses the left one.
        /// </summary>
        private void TradeShowAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.KeepVault, States.VaultHideAnimState, false)
                .State.WaitState(Objects.TradeVault, States.VaultWinAnimState);
            AnimateWolfReaction(builder, States.WolfBossRightChoiceState);

        }

        private void KeepShowAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.TradeVault, States.VaultHideAnimState, false)
                .State.WaitState(Objects.KeepVault, States.VaultWinAnimState);
            AnimateWolfReaction(builder, States.WolfBossLeftChoiceState);
        }

        /// <summary>
        /// Fills the win-multiplier texts of both vaults before either is revealed, so the hidden
        /// vault's value is also written.
        /// </summary>
        private void UpdateKeepTradeMultipliers(SlotoBossData data, IAnimationBuilder builder)
        {
            builder.Text.ChangeText(Objects.KeepVaultMultiplierValueTxt, MultiplierFormatter.Format(data.KeepMultiplier))
                .Text.ChangeText(Objects.TradeVaultMultiplierValueTxt, MultiplierFormatter.Format(data.TradeMultiplier));
        }

        /// <summary>
        /// Next with TradeVoiceOversCount 2 returns 0 or 1, choosing trade_voice_over_0 or
        /// trade_voice_over_1.
        /// </summary>
        private void ShowTradePopupWithAppearAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.WolfAnim, States.WolfAnimIdleState, false)
                .State.ChangeState(Objects.OfferPopups, States.TradePopupState, false)
                .Sound.PlaySound(string.Format(Objects.SoundTradeVoiceOverPattern, _random.Next(Constants.TradeVoiceOversCount)), false)
              .Sound.PlaySound(Objects.WolfIdleSound, false);
            OpenOfferPopup(builder);
        }

        /// <summary>
        /// The first vault in the Moved state is labelled as the keep vault and the first Closed
        /// one as the trade vault. Ids are shown one-based, so Id 0 displays as "1". First throws
        /// InvalidOperationException if either state is absent from Vaults.
        /// </summary>
        private static void SetTradePopupVaultsId(SlotoBossData data, IAnimationBuilder builder)
        {
            var keepVaultId = data.Vaults.First(v => v.State == VaultState.Moved).Id + 1;
            var tradeVaultId = data.Vaults.First(v => v.State == VaultState.Closed).Id + 1; 
            builder.Text.ChangeText(Objects.KeepVaultIdTxt, keepVaultId.ToString())
                .Text.ChangeText(Objects.TradeVaultIdTxt, tradeVaultId.ToString());
        }

        /// <summary>
        /// Switches the history panel to its final-offer state and fills the start prize and the
        /// best offer.
        /// </summary>
        private void UpdatePreviousOfferInfo(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            builder.State.ChangeState(Objects.OfferHistory, States.OfferHistoryFinalOfferState, false);
            SetPrizePoolValue(_chipsStateKey, _machineId, Objects.StartPrizePopupTxt, builder, actionFactory);
            SetBestOfferValue(data, builder);
        }

        /// <summary>
        /// Max throws InvalidOperationException on an empty history, so at least one past offer is
        /// required here.
        /// </summary>
        private void SetBestOfferValue(SlotoBossData data, IAnimationBuilder builder)
        {
            builder.Text.ChangeText(Objects.BestOfferTxt, MultiplierFormatter.Format(data.OfferHistory.Max()));
        }

        /// <summary>
        /// Active players get the keep and trade buttons in the up state and everyone else in the
        /// disabled state. Touchability is handled apart in SetTradeBtnTouchable.
        /// </summary>
        private static void UpdateUserActivityStatesLastLevel(bool isCurrentPlayerActive, IAnimationBuilder builder)
        {
            if (isCurrentPlayerActive)
            {
                builder.State.ChangeState(Objects.KeepBtn, States.BtnUpState, false);
                builder.State.ChangeState(Objects.TradeBtn, States.BtnUpState, false);
            }
            else
            {
                builder.State.ChangeState(Objects.KeepBtn, States.BtnDisableState, false);
                builder.State.ChangeState(Objects.TradeBtn, States.BtnDisableState, false);
            }
        }

        /// <summary>
        /// The same active-or-in-room test as UpdateOfferFormula chooses between the live and
        /// accepted popup variants, so the formula state and the visible popup stay in step.
        /// </summary>
        private void ShowOfferPopup(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            UpdateOfferHistory(data.OfferHistory, builder);
            UpdateOfferFormula(data, builder, actionFactory);
            UpdateUserActivityStates(data.IsCurrentPlayerActive, builder);
            ShowPopupWithAppearAnimation(data.IsCurrentPlayerActive || _inRoom, builder);
        }

        private static void SetOfferBtnTouchable(IAnimationBuilder builder, bool isTouchable)
        {
            builder.Button.SetTouchable(Objects.TakeItBtn, isTouchable)
                .Button.SetTouchable(Objects.LeaveItBtn, isTouchable);
        }

        /// <summary>
        /// The now-that's-better text is hidden and the my-offer objects are reset to static first.
        /// Then boosters animate in the new value, while without boosters the value is written at
        /// once in the default state.
        /// </summary>
        private void UpdateMyOfferAnimation(bool isUserActive, bool withBoosters, int offer, IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.NowBetterTxt, States.NowBetterHideState, false);
            // An active player's offer is shown in the live my_offer object and anyone else's in
            // the accepted "offer" object.
            builder.State.ChangeState(isUserActive ? Objects.MyOffer : Objects.AcceptedMyOffer, States.MyOfferStaticState, false)
                .State.ChangeState(Objects.MyOfferBackground, States.MyOfferBackgroundStaticState, false);

            if (withBoosters)
            {
                UpdateMyOfferAfterBoosters(isUserActive, offer, builder);
            }
            else
            {
                builder.State.ChangeState(isUserActive ? Objects.MyOffer : Objects.AcceptedMyOffer, States.MyOfferDefaultState, false);
                UpdateOfferForOfferChoosingPopup(offer, builder);
            }
        }

        /// <summary>
        /// After an initial delay, three tracks start together: the offer animation with the
        /// booster sound at once, the new text after UpdateMyOfferDelay, and the now-that's-better
        /// text after NowThatBetterDelay. Because the text change sits in its own series, it lands
        /// while the animation is still running.
        /// </summary>
        private void UpdateMyOfferAfterBoosters(bool isUserActive, int offer, IAnimationBuilder builder)
        {
            builder.General.Delay(Constants.NowThatBetterDelay);
            builder.Group.Parallel(() =>
            {
                builder.State.ChangeState(isUserActive ? Objects.MyOffer : Objects.AcceptedMyOffer, States.MyOfferAnimState, false)
                    .Sound.PlaySound(Objects.UpdateMyOfferSound, false);
                builder.Group.Series(() =>
                {
                    builder.General.Delay(Constants.UpdateMyOfferDelay);
                    UpdateOfferForOfferChoosingPopup(offer, builder);
                });
                builder.Group.Series(() =>
                {
                    builder.General.Delay(Constants.NowThatBetterDelay)
                        .State.ChangeState(Objects.NowBetterTxt, States.NowBetterShowState, false);
                });

            });
        }

        /// <summary>
        /// SelectedItem 24 is take and 25 is leave, matching TakeItBtn and LeaveItBtn. Other values
        /// queue nothing.
        /// </summary>
        private void UpdateOfferPopup(SlotoBossData data, IAnimationBuilder builder)
        {
            if (!_offerPopupIsOpened) return;
            switch (data.CurrentPlayer.SelectedItem)
            {
                case 24:
                    TakeOfferAnimation(builder);
                    break;
                case 25:
                    LeaveOfferAnimation(builder);
                    break;
            }
        }

        /// <summary>
        /// Same as the trade timer's completion, but it animates the take-it and leave-it buttons.
        /// </summary>
        private static void OfferTimerCompleteAnimation(IAnimationBuilder builder)
        {
            builder.Sound.PlaySound(Objects.AlarmSound, false)
                .State
                   .WaitState(Objects.OfferTimer, States.ShakeTimerSate)
                   .State.ChangeState(Objects.TakeItBtn, States.BtnAnimState, false)
                   .State.ChangeState(Objects.LeaveItBtn, States.BtnAnimState, false);
        }


        /// <summary>
        /// Next with OfferVoiceOversCount 3 gives 0 to 2, so one of voice_over_offer_0 to
        /// voice_over_offer_2 plays. The two popup ids are the same strings as
        /// States.OfferPopupState and States.AcceptedOfferPopupState.
        /// </summary>
        private void ShowPopupWithAppearAnimation(bool isPlayerActiveOrInRoom, IAnimationBuilder builder)
        {
            const string voiceOverPattern = "voice_over_offer_{0}";
            const string offerPopupId = "offer_pop_up";
            const string acceptedOfferPopupId = "accepted_offer_pop_up";
            builder.Sound.PlaySound(Objects.SoundOfferScreenTransition, false)
                .State
                   .ChangeState(Objects.WolfAnim, States.WolfAnimIdleState, false)
                   .State.ChangeState(Objects.OfferPopups, isPlayerActiveOrInRoom ? offerPopupId : acceptedOfferPopupId, false)
                .Sound.PlaySound(string.Format(voiceOverPattern, _random.Next(Constants.OfferVoiceOversCount)), false)
                .Sound.PlaySound(Objects.WolfIdleSound, false);
            OpenOfferPopup(builder);
        }

        /// <summary>
        /// Active players get the take-it and leave-it buttons in the up state and everyone else in
        /// the disabled state.
        /// </summary>
        private static void UpdateUserActivityStates(bool isCurrentPlayerActive, IAnimationBuilder builder)
        {
            if (isCurrentPlayerActive)
            {
                builder.State.ChangeState(Objects.TakeItBtn, States.BtnUpState, false);
                builder.State.ChangeState(Objects.LeaveItBtn, States.BtnUpState, false);
            }
            else
            {
                builder.State.ChangeState(Objects.TakeItBtn, States.BtnDisableState, false);
                builder.State.ChangeState(Objects.LeaveItBtn, States.BtnDisableState, false);
            }
        }

        /// <summary>
        /// The four state waits sit in one parallel group, so they play together and the wolf
        /// reaction starts only after all have finished, followed by a fixed delay of 1000.
        /// </summary>
        private static void LeaveOfferAnimation(IAnimationBuilder builder)
        {
            builder.Group.Parallel(
                () =>
                {
                    builder.State.WaitState(Objects.LeaveItBtn, States.BtnWinState)
                    .State.WaitState(Objects.TakeItBtn, States.BtnDisableState)
                    .State.WaitState(Objects.MyOffer, States.MyOfferDisableState)
                    .State.WaitState(Objects.MyOfferBackground, States.MyOfferBackgroundDisableState);
                });
            AnimateWolfReaction(builder, States.WolfBossRightChoiceState);
            builder.General.Delay(1000);
        }

        /// <summary>
        /// Like LeaveOfferAnimation but with take-it as the winner, without the my-offer disable
        /// states, and with the wolf's left-choice animation.
        /// </summary>
        private static void TakeOfferAnimation(IAnimationBuilder builder)
        {
            builder.Group.Parallel(
              () =>
              {
                  builder.State.WaitState(Objects.LeaveItBtn, States.BtnDisableState)
                      .State.WaitState(Objects.TakeItBtn, States.BtnWinState);
              });
            AnimateWolfReaction(builder, States.WolfBossLeftChoiceState);
            builder.General.Delay(1000);
        }

        /// <summary>
        /// The breathing loop is stopped before the reaction sound and restarted only after the
        /// choice state has been waited on, so the two sounds never overlap. The wolf is then
        /// returned to its idle state.
        /// </summary>
        private static void AnimateWolfReaction(IAnimationBuilder builder, string wolfBossChoiceState)
        {
            builder.Sound.StopSound(Objects.WolfIdleSound).Sound.PlaySound(Objects.WolfReactionSound, false)
                .State.WaitState(Objects.WolfBossId, wolfBossChoiceState)
                .Sound.PlaySound(Objects.WolfIdleSound, false)
                .State.ChangeState(Objects.WolfBossId, States.WolfBossIdleState, false);
        }

        /// <summary>
        /// Must run after the opened flag has been changed, because it chooses the music from the
        /// flag's new value.
        /// </summary>
        private void SwitchOfferSound(IAnimationBuilder builder)
        {
            if (_offerPopupIsOpened) _sound.PlayOfferBackground(builder);
            else _sound.PlayRegularBackground(builder);
        }

        /// <summary>
        /// Always shows the accepted variant and plays no transition or voice-over sound. The
        /// improved-offer popup uses it.
        /// </summary>
        private void ShowPopupWithAppearAnimation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.WolfAnim, States.WolfAnimIdleState, false)
                .State.ChangeState(Objects.OfferPopups, "accepted_offer_pop_up", false);
            OpenOfferPopup(builder);
        }

        /// <summary>
        /// Delays and durations are in the units that Delay and the timer builder take. The
        /// voice-over counts are exclusive upper bounds for the random clip index.
        /// </summary>
        private static class Constants
        {
            public const int NowThatBetterDelay = 1000;
            public const int UpdateMyOfferDelay = 200;
            public const int ShowImprovePopupDelay = 2000;
            public const int TimerCompleteDuration = 2500;
            public const int UpdateMyOfferAfterBoosterDelay = 1000;
            public const int OfferVoiceOversCount = 3;
            public const int TradeVoiceOversCount = 2;
            public const string FormulaPattern = "{0} x {1} = {2}";
        }

        /// <summary>
        /// Object and sound names used by the animations. The four button names item_24 to item_27
        /// carry the same numbers that UserChoose and SelectedItem use.
        /// </summary>
        public static class Objects
        {
            public const string AlarmSound = "clock_times_up";
            public const string WolfReactionSound = "boss_reaction";
            public const string MyOfferImproveTxt = "offer_pop_up/booster_offer_txt";
            public const string BlueDiamondPanel = "offer_pop_up/blue_diamond";
            public const string RedDiamondPanel = "offer_pop_up/red_diamond";
            public const string GreenDiamondPanel = "offer_pop_up/green_diamond";
            public const string DiamondPanelPattern = "offer_pop_up/{0}_diamond";
            public const string OfferFormulaAccepted = "accepted_offer_formula_bg";
            public const string OfferFormula = "offer_formula_txt";
            public const string AcceptedOfferFormulaTxt = "accepted_offer_formula_bg/offer_formula_txt";
            public const string MyOfferTxt = "my_offer/my_offer_txt";
            public const string AcceptedMyOfferTxt = "offer/my_offer_txt";
            public const string PreviousOfferTxtPattern = "offer_pop_up/previous_offers_txt_{0}";
            public const string BestOfferTxt = "offer_pop_up/best_offer_txt";
            public const string StartPrizePopupTxt = "offer_pop_up/start_prize_txt";
            public const string OfferHistory = "offer_pop_up/previous_offer";
            public const string LastRoundPopupId = "last_round_popup";
            public const string MyOfferBackground = "my_offer_txt_bg";
            public const string AcceptedMyOffer = "offer";
            public const string MyOffer = "my_offer";
            public const string NowBetterTxt = "now_thats_better_txt";
            public const string OfferPopupId = "offer_pop_up";
            public const string OfferPopups = "pop_ups";
            public const string WolfAnim = "wolf_boss_anim";
            public const string OfferTimer = "auto_picker_pop_up";
            public const string OfferTimerTxt = "auto_picker_pop_up_timer_txt";
            public const string OfferTimerBackground = "timer_bg_anim_pop_up";
            public const string TakeItBtn = "item_24";
            public const string LeaveItBtn = "item_25";
            public const string KeepBtn = "item_26";
            public const string TradeBtn = "item_27";
            public const string SoundOfferScreenTransition = "transition_to_offer_screen";
            public const string SoundOfferVoiceOverPattern = "voice_over_offer_{0}";
            public const string WolfBossId = "wolf_boss";
            public const string SoundTradeVoiceOverPattern = "trade_voice_over_{0}";
            public const string SoundLastVaultOpening = "vaults_prizes_revealed";
            public const string KeepVaultIdTxt = "safe_left_multiplier_txt";
            public const string TradeVaultIdTxt = "offer_pop_up/safe_right_multiplier_txt";
            public const string KeepVault = "safe_left";
            public const string TradeVault = "safe_right";
            public const string KeepVaultMultiplierValueTxt = "safe_left_multiplier_win_txt";
            public const string TradeVaultMultiplierValueTxt = "safe_right_multiplier_win_txt";
            public const string WolfIdleSound = "boss_breath_loop";
            public const string UpdateMyOfferSound = "booster";

            /// <summary>
            /// Returns the names used here, with each indexed family written as one bracketed
            /// range: voice_over_offer_[0..2] and trade_voice_over_[0..1] match the voice-over
            /// counts in Constants.
            /// </summary>
            public static string[] GetAll()
            {
                return new[] {WolfIdleSound, AlarmSound, WolfReactionSound,
                    MyOfferImproveTxt, BlueDiamondPanel,RedDiamondPanel, GreenDiamondPanel, OfferFormulaAccepted,OfferFormula, AcceptedOfferFormulaTxt, MyOfferTxt, AcceptedMyOfferTxt,
                   "offer_pop_up/previous_offers_txt_[0..4]",StartPrizePopupTxt, BestOfferTxt,OfferHistory, KeepVaultIdTxt,TradeVaultIdTxt,KeepVault,TradeVault,KeepVaultMultiplierValueTxt, TradeVaultMultiplierValueTxt, "trade_voice_over_[0..1]", SoundLastVaultOpening,
                    LastRoundPopupId, TradeBtn, KeepBtn, WolfBossId, "voice_over_offer_[0..2]", SoundOfferScreenTransition, MyOfferBackground, AcceptedMyOffer, MyOffer, NowBetterTxt, TakeItBtn, LeaveItBtn, OfferTimer, OfferTimerTxt,
                    OfferPopupId, OfferPopups, WolfAnim, OfferTimerBackground};
            }
        }

        /// <summary>
        /// State names set on the objects above. Some constants share a string, such as "disable",
        /// "default" or "hide", but each stands for a different object.
        /// </summary>
        public static class States
        {
            public const string DiamondPanelDefaultState = "default";
            public const string DiamondPanelShowStatePattern = "{0}_show";
            public const string OfferHistoryStatePattern = "previous_offer_{0}";
            public const string OfferHistoryFinalOfferState = "final_offer";
            public const string WolfBossIdleState = "idle1_x3_repeat";
            public const string WolfBossLeftChoiceState = "left_choice3";
            public const string WolfBossRightChoiceState = "right_choice2";
            public const string MyOfferDisableState = "disable";
            public const string BtnWinState = "win";
            public const string BtnDisableState = "disable";
            public const string BtnUpState = "up";
            public const string BtnAnimState = "anim";
            public const string BtnClickState = "down";
            public const string ShakeTimerSate = "timer_shake";
            public const string MyOfferDefaultState = "default";
            public const string MyOfferBackgroundStaticState = "static";
            public const string MyOfferBackgroundDisableState = "disable";
            public const string HidePopupState = "hide";
            public const string ShowPopupState = "show";
            public const string WolfAnimIdleState = "idle_anim";
            public const string OfferPopupState = "offer_pop_up";
            public const string ImproveOfferPopupState = "improve_offer_pop_up";
            public const string AcceptedOfferPopupState = "accepted_offer_pop_up";
            public const string TradePopupState = "final_offer_pop_up";
            public const string NowBetterHideState = "hide";
            public const string NowBetterShowState = "show_now_thats_better_txt";
            public const string MyOfferAnimState = "my_offer_txt_anim";
            public const string MyOfferStaticState = "my_offer_txt_static";
            public const string LastRoundPopupShowState = "show_last_round_popup";
            public const string VaultWinAnimState = "safe_win_anim";
            public const string VaultHideAnimState = "safe_hide_anim";
            public const string OfferFormulaAcceptedState = "accepted_offer";
            public const string OfferFormulaState = "offer";
        }
    }
}
