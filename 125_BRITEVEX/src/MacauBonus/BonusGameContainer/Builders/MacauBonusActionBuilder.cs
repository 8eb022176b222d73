/*
 * Turns Macau bonus models and player taps into animation sequences, each built as a series on a
 * new AnimationBuilder and returned as one interval action. Start and restore share
 * InitialAnimations, then hand wheel and card work to the wheel and card-deck builders. A click
 * animation gives immediate feedback for the tap. The click-response animation plays the outcome:
 * it reveals cards, changes the wheel in round 0, sets the final card and wheel states, and shows
 * the end popup when the game is over. The help popup info is created by start or restore and
 * reused by later info clicks.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    using System.Linq;

    using Models;

    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.BonusGame.Common.Popups;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BRITEVEX.TextValueFormatter.Implementation;

    public class MacauBonusActionBuilder : IMinigameActionBuilder<MacauBonusStartModel, MacauBonusClickModel>
    {
        /// <summary>
        /// One static instance formats the bet, the total prize and the formula text.
        /// </summary>
        private static readonly StaticFormatterShort ShortFormatter = new StaticFormatterShort("#,0");

        private readonly MacauBonusWheelActionBuilder _wheel;
        private readonly MacauBonusCardsActionBuilder _cardDeck;
        /// <summary>
        /// Created by InitialAnimations on each start or restore build and read by ShowHelpPage; it
        /// stays null before either build.
        /// </summary>
        private BonusGamePopupInfo _bonusGamePopupInfo;

        public MacauBonusActionBuilder()
        {
            this._wheel = new MacauBonusWheelActionBuilder();
            this._cardDeck = new MacauBonusCardsActionBuilder();
        }

        /// <summary>
        /// Order matters here. The welcome popup blocks until btn_start is clicked. Texts and the
        /// wheel are then set up, and the cards appear only after main reaches the transition
        /// state. Bonus clicks are enabled last.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(MacauBonusStartModel model, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            ShowWelcomePopup(model, builder);
            this.InitialAnimations(model, builder);
            this._wheel.Initialize(model.Data, builder);
            builder.State.WaitState("main", "transition");
            this._cardDeck.ShowInitialCards(model.Data.Cards, builder);
            this.SetClickableBonus(true, builder);

            return builder.Build();
        }

        /// <summary>
        /// Rebuilds the screen from saved state with no popups. Main jumps straight to game, and
        /// cards already picked are made untouchable before all cards are laid out.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(MacauBonusStartModel model, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            this.InitialAnimations(model, builder);

            builder.State.ChangeState("main", "game");
            this._wheel.Initialize(model.Data, builder);
            this._cardDeck.SetTouchableCards(model.Data.Cards.Where(c => c.Selected).ToArray(), false, builder);
            this._cardDeck.SetCards(model.Data.Cards, builder);

            // With no picks left, the opened cards get the shuffle again, as CardsFinal does after
            // a click.
            if (model.PicksLeft == 0)
            {
                this._cardDeck.Shuffle(model.Data.OpenedCards, builder);
            }

            // Round 0 still allows card picks, so the logo and info button are enabled. Round 1
            // instead shows dimmed cards, an active wheel and its counter; the counter call here
            // receives an extra argument of 1, which the call in WheelFinal does not pass.
            if (model.GameRound == 0)
            {
                this.SetClickableBonus(true, builder);
            }

            if (model.GameRound == 1)
            {
                this._cardDeck.ShowDimmedCards(model.Data.Cards, builder);
                this._wheel.Activate(model.Data.SectorsCount, builder);
                this._wheel.UpdateCounter(model.PicksLeft, builder, 1);
            }

            return builder.Build();
        }

        /// <summary>
        /// Plays feedback before the response model arrives. An info click opens help and returns
        /// at once. Choices 0 to 19 are cards. Anything else spins the wheel, including the 20 that
        /// the input processor returns in round 1.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (IsInfoClick(userChoice))
            {
                this.ShowHelpPage(builder);
                return builder.Build();
            }

            if (IsCardChoosing(userChoice.UserChoose))
            {
                builder.Sound.PlaySound("sounds/pick_card");
                // Picking a card turns off the logo animation and the info button, and makes the
                // tapped card untouchable; CardsFinal re-enables bonus clicks outside round 1.
                this.SetClickableBonus(false, builder);
                this._cardDeck.SetTouchableCard(false, userChoice.UserChoose, builder);
            }
            else
            {
                this._wheel.Spin(builder);
            }

            return builder.Build();
        }

        /// <summary>
        /// Steps run in this order: reveal the chosen cards, apply the wheel changes from
        /// OpenedSectors in round 0, return the chosen card, set the final card and wheel states,
        /// and on game over show the end popup and dispatch the finish event with WinData.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(MacauBonusClickModel model, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            this._cardDeck.ShowChosenCards(model.Data.Cards, builder);
            if (model.GameRound == 0)
            {
                this._wheel.Modify(model.Data.OpenedSectors, builder);
            }

            this._cardDeck.ReturnBackChosenCard(model.Data.Cards, builder);

            this.CardsFinal(model, builder);
            this.WheelFinal(model, builder);

            if (model.GameOver)
            {
                ShowEndPopup(model, builder);
                builder.Event.DispatchEvent("BonusGameFinishedWithPrize", model.WinData);
            }

            return builder.Build();
        }

        /// <summary>
        /// Shared by start and restore. It disables bonus clicks, creates the help popup info,
        /// starts the background sound, chooses the bet label and writes the bet.
        /// </summary>
        private void InitialAnimations(MacauBonusStartModel model, IAnimationBuilder builder)
        {
            this.SetClickableBonus(false, builder);

            this._bonusGamePopupInfo = new BonusGamePopupInfo("help_page", model.BonusType);

            builder.State.ChangeState("sounds/sound_bg", "play")
                    .State.ChangeState("average_bet_txt", model.IsMfe ? "mfe_bonus" : "regular_bonus")
                    .Text.ChangeText("average_bet", ShortFormatter.Format(model.Bet));

            // The multiplier and total prize texts are written only when their values are
            // positive; a zero leaves those texts untouched.
            if (model.InitialMultiplier > 0)
            {
                builder.Text.ChangeText("multiplier_txt", model.InitialMultiplier.ToCommaSeparatedString());
            }

            if (model.TotalWin > 0)
            {
                builder.Text.ChangeText("total_prize_txt", ShortFormatter.Format(model.TotalWin));
            }
        }

        private void ShowHelpPage(IAnimationBuilder builder)
        {
            // The info button stays disabled while the help popup is open, and the series waits on
            // the dispatched event before enabling it again.
            builder.Group.Series(() =>
            {
                SetTouchableInfoButton(false, builder);
                builder.Event.DispatchAndWaitEvent("ShowBonusGamePopup", this._bonusGamePopupInfo);
                SetTouchableInfoButton(true, builder);
            });
        }

        private static void SetTouchableInfoButton(bool touchable, IAnimationBuilder builder)
        {
            builder.Button.SetTouchable("btn_moreInfo", touchable)
                .State.ChangeState("btn_moreInfo", touchable ? "up" : "disable");
        }

        private static bool IsInfoClick(UserActionResult userChoice)
        {
            // Choice 21 with the Info action type is exactly what MacauBonusInputProcessor reports
            // for the info button.
            return userChoice.UserChoose == 21 && userChoice.UserActionType == UserActionType.Info;
        }

        private static void ShowEndPopup(MacauBonusClickModel model, IAnimationBuilder builder)
        {
            // Ticket games dispatch ProgressMapLevelUp before the popup is filled in.
            if (model.IsTicketGame)
            {
                builder.Event.DispatchEvent("ProgressMapLevelUp");
            }

            builder.State.ChangeState("mfe_btn", model.IsMfe ? "mfe" : "bonus")
                .State.ChangeState("end_bonus_mfe", model.IsMfe ? "bonus_mania" : "bonus")
                .State.ChangeState("sounds/sound_bg", "default")
                .Text.ChangeText("txt_totalWin", model.TotalWin.ToCommaSeparatedString())
                .Text.ChangeText("formula_txt", $"{ShortFormatter.Format(model.BonusBet)} x {model.TotalMultiplier} = {ShortFormatter.Format(model.TotalWin)}")
                .State.ChangeState("end_bonus_games", "macau")
                .State.ChangeState("total_prize", model.IsMfe ? "bet" : "average_bet")
                .State.WaitState("end_popup", "show")
                .State.ChangeState("main", "default")
                .Button.WaitForClick("btn_backToGame")
                .State.WaitState("end_popup", "hide");
        }

        /// <summary>
        /// Does nothing when there are no cards. With zero picks left, the opened cards are
        /// shuffled. Round 1 dims the cards; any other round enables bonus clicks again.
        /// </summary>
        private void CardsFinal(MacauBonusClickModel model, IAnimationBuilder builder)
        {
            if (model.Data.Cards.Any())
            {
                if (model.PicksLeft == 0)
                {
                    this._cardDeck.Shuffle(model.Data.OpenedCards, builder);
                }

                if (model.GameRound == 1)
                {
                    this._cardDeck.ShowDimmedCards(model.Data.Cards, builder);
                }
                else
                {
                    this.SetClickableBonus(true, builder);
                }
            }
        }

        /// <summary>
        /// Keeps the logo animation and the info button in step, so both show whether the bonus
        /// accepts clicks.
        /// </summary>
        private void SetClickableBonus(bool clickable, IAnimationBuilder builder)
        {
            builder.State.ChangeState("logo_anim", clickable ? "play" : "default");
            SetTouchableInfoButton(clickable, builder);
        }

        private static bool IsCardChoosing(int userChoice)
        {
            // Cards use choices 0 to 19, so 20 and 21 fall outside this range.
            return userChoice >= 0 && userChoice < 20;
        }

        /// <summary>
        /// A card with the Spin modification activates the wheel with the active sector count. When
        /// a sector is selected, the wheel stops on it and the counter updates. Coin-multiplier
        /// rewards also refresh the prize texts, and a fixed delay of 2000 follows.
        /// </summary>
        private void WheelFinal(MacauBonusClickModel model, IAnimationBuilder builder)
        {
            if (IsSpinCardSelected(model))
            {
                this._wheel.Activate(model.Data.SectorsCount, builder);
            }

            if (model.Data.SelectedSector != null)
            {
                this._wheel.Stop(model.Data.SectorsCount, model.Data.SelectedSector, builder);
                this._wheel.UpdateCounter(model.PicksLeft, builder);
                if (model.Data.SelectedSector.SectorValue.RewardType == WheelRewardType.CoinsMultiplier)
                {
                    UpdateTotalPrize(model, builder);
                }

                builder.General.Delay(2000);
            }
        }

        /// <summary>
        /// Sets the multiplier text and plays its box animation, pauses, plays the reveal sound,
        /// then writes the new total win and plays its box animation.
        /// </summary>
        private static void UpdateTotalPrize(MacauBonusClickModel model, IAnimationBuilder builder)
        {
            builder.Text.ChangeText("multiplier_txt", model.TotalMultiplier.ToCommaSeparatedString())
                .State.ChangeState("multiplier_box_anim", "play")
                .General.Delay(500)
                .Sound.PlaySound("sounds/prize_reveal")
                .Text.ChangeText("total_prize_txt", ShortFormatter.Format(model.TotalWin))
                .State.ChangeState("total_prize_box_anim", "play");
        }

        private static bool IsSpinCardSelected(MacauBonusClickModel model)
        {
            // Returns false when no card is selected.
            return model.Data.SelectedCard != null && model.Data.SelectedCard.CardValue.Modification == MacauBonusCardModification.Spin;
        }

        /// <summary>
        /// Holds the series until btn_start is clicked and the popup has hidden.
        /// </summary>
        private static void ShowWelcomePopup(MacauBonusStartModel model, IAnimationBuilder builder)
        {
            builder.State.ChangeState("welcome_bonus_mfe", model.IsMfe ? "bonus_mania" : "bonus")
                .State.ChangeState("welcome_bonus_games", "macau")
                .State.WaitState("start_popup", "show")
                .Button.WaitForClick("btn_start")
                .State.WaitState("start_popup", "hide");
        }
    }
}
