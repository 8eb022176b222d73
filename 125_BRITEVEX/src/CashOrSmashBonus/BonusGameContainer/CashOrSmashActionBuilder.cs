/*
 * Builds the animation sequences for a pick-and-smash bonus game: the opening or restored screen,
 * the response to each pick, and the offer, last-round and end popups. BuildStartAnimation or
 * BuildRestoreAnimation runs first and stores the rules popup info, which BuildClickAnimation
 * later dispatches when the player interacts. BuildClickResponseAnimation reads the click model's
 * round index, played items, offer, new-round flag and end state, and chains the matching
 * sub-sequences in a fixed order. Each private helper creates its own series builder and returns a
 * built action, which the caller embeds with General.Custom, so a helper's group nesting never
 * affects its caller.
 */
namespace BRITEVEX.CashOrSmashBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    using Monosyne.Actions.Interval;

    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.BonusGame.Common.Popups;
    using BRITEVEX.CashOrSmashBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BRITEVEX.TextValueFormatter.Contracts;
    using System;

    /// <summary>
    /// Implements the minigame action builder for the start and click models. Two formatters and
    /// one Random instance are held for its lifetime, and the rules popup info is shared state
    /// between the start and click calls.
    /// </summary>
    class CashOrSmashActionBuilder : IMinigameActionBuilder<CashOrSmashStartModel, CashOrSmashClickModel>
    {
        /// <summary>
        /// Formats start prizes, multipliers, offer history and the parts of the offer formula.
        /// </summary>
        private readonly IValueFormatter _valueFormatter;
        /// <summary>
        /// Used only for the total win shown on the end popup.
        /// </summary>
        private readonly IValueFormatter _winValueFormatter;

        /// <summary>
        /// Chooses voice variants. One instance per builder, so successive picks draw from the same
        /// sequence rather than from a freshly seeded one.
        /// </summary>
        private readonly Random _random;

        /// <summary>
        /// Null until BuildStartAnimation or BuildRestoreAnimation assigns it, so an interact click
        /// handled before either of them dispatches a null payload.
        /// </summary>
        private BonusGamePopupInfo _bonusGamePopupInfo;

        public CashOrSmashActionBuilder(IValueFormatter valueFormatter, IValueFormatter winValueFormatter)
        {
            _valueFormatter = valueFormatter;
            _winValueFormatter = winValueFormatter;
            _random = new Random();
        }

        /// <summary>
        /// Only an Interact action adds steps. Any other action type returns an empty series.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (userChoice.UserActionType == UserActionType.Interact)
            {
                var showInfoSound = "show_info";
                // The interact button is hidden while the popup is open. It is set back to "up"
                // only after the dispatched event has been waited on.
                animationBuilder.State.ChangeState("interact_item_0", "hide");
                animationBuilder.Sound.PlaySound(showInfoSound);
                animationBuilder.Event.DispatchAndWaitEvent("ShowBonusGamePopup", _bonusGamePopupInfo);
                animationBuilder.State.ChangeState("interact_item_0", "up");
            }

            return animationBuilder.Build();
        }

        AbstractIntervalAction BuildPopupAnimation(IActionFactoryContainer actionFactoryContainer,
            BonusGamePopupInfo bonusGamePopupInfo)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.Event.DispatchAndWaitEvent("ShowBonusGamePopup", bonusGamePopupInfo);
            return animationBuilder.Build();
        }

        /// <summary>
        /// Chains the response steps in a fixed order: the first-pick save or an ordinary pick,
        /// then the smash reveal, the offer, the declined-offer resume and finally the end.
        /// Example: RoundIndex 0 with a two-entry PlayedItemDuringRound and no offer runs
        /// ZeroRoundSaveItem and then ShowRewardAnimation.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(CashOrSmashClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Round 0 is the pick that chooses the saved item. It reads SelectedItem without a
            // null check.
            if (dto.RoundIndex == 0)
            {
                animationBuilder.General.Custom(ZeroRoundSaveItem(dto, actionFactoryContainer));
            }
            else if (dto.SelectedItem != null && dto.RoundIndex != CashOrSmashConstants.LastRoundIndex)
            {
                var itemAnimation = $"item_{dto.SelectedItem.ItemId}";
                animationBuilder.Group.Parallel();
                animationBuilder.Sound.PlaySound("sound_pick");
                animationBuilder.State.WaitState(itemAnimation, "pick");
                animationBuilder.Group.End();
                if (dto.Offer == null)
                {
                    animationBuilder.Text.ChangeText("txt_picks", dto.PicksLeft.ToString());
                }
                animationBuilder.State.ChangeState(itemAnimation, "static");
            }

            // PlayedItemDuringRound is read on every response, so it must be non-null. The reveal
            // runs only when it holds at least two entries and this is not the last round.
            if (dto.PlayedItemDuringRound.Length > 1 && dto.RoundIndex != CashOrSmashConstants.LastRoundIndex)
            {
                animationBuilder.General.Custom(ShowRewardAnimation(dto, actionFactoryContainer));
            }

            // An offer that arrives together with the end state is not shown. The end popup
            // reports it instead.
            if (dto.Offer != null && dto.State != MiniGameClickState.End)
            {
                animationBuilder.General.Custom(GetOfferAnimation(dto.Offer, actionFactoryContainer, false));
            }

            // StartNewRound while the game is still in progress clears the offer screen and
            // resumes picking, or enters the last round.
            if (dto.StartNewRound && dto.State == MiniGameClickState.InProgress)
            {
                animationBuilder.General.Custom(GetDeclineOfferAnimations(dto, actionFactoryContainer));
            }

            // On the last round the keep/trade smash plays before the end popup. Background sound
            // is reset in every ending.
            if (dto.State == MiniGameClickState.End)
            {
                if (dto.RoundIndex == CashOrSmashConstants.LastRoundIndex)
                {
                    animationBuilder.General.Custom(GetLastRoundEndAnimation(dto.LastRoundData, actionFactoryContainer));
                }

                animationBuilder.State.ChangeState("sound_bg", "default", false);
                animationBuilder.General.Custom(ShowEndPopup(dto, actionFactoryContainer));
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Rebuilds the screen from a saved start model. Without LastRoundData, PickedItems[0] is
        /// the saved item and entries from 1 on are restored. With LastRoundData, entry 1 is the
        /// saved item and restoring starts at 2, so PickedItems needs at least index + 1 entries.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(
            CashOrSmashStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            _bonusGamePopupInfo = new BonusGamePopupInfo("rules_info", dto.Type, null);

            int index = 0;
            int restoreFrom = 1;
            if (dto.LastRoundData != null)
            {
                index = 1;
                restoreFrom = 2;
            }

            var selectedItemAnim = $"item_{dto.PickedItems[index].ItemId}";

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // This parallel group is closed in every branch below: directly in the picks branch,
            // or inside HideGameItems in the other two.
            animationBuilder.Group.Parallel();
            animationBuilder.State.ChangeState(selectedItemAnim, "none");
            animationBuilder.State.ChangeState("letters", selectedItemAnim, false);
            animationBuilder.State.ChangeState("active_letters", selectedItemAnim, false);
            animationBuilder.Text.ChangeText("txt_totalWin", _valueFormatter.Format(dto.StartPrize));
            for (int i = restoreFrom; i < dto.PickedItems.Count; i++)
            {
                var currentIndex = i;
                var item = dto.PickedItems[currentIndex];
                var itemAnimation = $"item_{item.ItemId}";
                // An item still active before the last round stays visible. Otherwise it is hidden
                // and its multiplier, looked up from its Reward through MultiplierToItemId, is
                // dimmed.
                if (item.Active && dto.LastRoundData == null)
                {
                    animationBuilder.State.ChangeState(itemAnimation, "static");
                }
                else
                {
                    animationBuilder.State.ChangeState(itemAnimation, "none");
                    var multipierIndex = CashOrSmashConstants.MultiplierToItemId[item.Reward];
                    var multipierIndexAnimation = $"multiplier_{multipierIndex}";
                    animationBuilder.State.ChangeState(multipierIndexAnimation, "dim");
                }
            }

            // Three restore cases, checked in order: picks remain and the last round has not
            // started, an offer is pending, or else the last round begins. The final branch reads
            // LastRoundData, so it must be set whenever neither earlier case applies.
            if (dto.PicksLeft > 0 && dto.LastRoundData == null)
            {
                animationBuilder.State.ChangeState("sound_bg", "play0", false);
                animationBuilder.State.ChangeState("announcement", "picks");
                animationBuilder.State.ChangeState("plank", "static");
                animationBuilder.Text.ChangeText("txt_picks", dto.PicksLeft.ToString());
                animationBuilder.Group.End();
                animationBuilder.State.ChangeState("game", "play", false);
            }
            else if (dto.Offer != null)
            {
                HideGameItems(animationBuilder);
                animationBuilder.General.Custom(GetOfferAnimation(dto.Offer, actionFactoryContainer, true));
            }
            else
            {
                HideGameItems(animationBuilder);
                animationBuilder.General.Custom(GetLastRoundBeginAnim(dto.LastRoundData, actionFactoryContainer, true));
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Stores the rules popup info and sets the total win text. Play does not begin until the
        /// player closes the start popup.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(
            CashOrSmashStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            _bonusGamePopupInfo = new BonusGamePopupInfo("rules_info", dto.Type, null);

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.Text.ChangeText("txt_totalWin", _valueFormatter.Format(dto.StartPrize));
            ShowStartPopup(animationBuilder);
            animationBuilder.State.ChangeState("game", "play", false);
            animationBuilder.State.ChangeState("sound_bg", "play0", false);
            animationBuilder.Sound.PlaySound("sound_pickVo");

            return animationBuilder.Build();
        }

        /// <summary>
        /// Also ends the parallel group that the caller opened, so it must be called while a group
        /// is open. The "game" state change then runs after the whole group.
        /// </summary>
        private void HideGameItems(IAnimationBuilder builder)
        {
            builder.State.ChangeState("interact_item_0", "up");
            builder.State.ChangeState("item_box", "empty");
            builder.State.ChangeState("announcement", "empty");
            builder.State.ChangeState("plank", "hide");
            builder.State.ChangeState("lucy_smash", "default");
            builder.Group.End();
            builder.State.ChangeState("game", "play", false);
        }

        /// <summary>
        /// Shows the start popup, blocks on the close button, then returns the popup to its default
        /// state.
        /// </summary>
        private static void ShowStartPopup(IAnimationBuilder builder)
        {
            builder.State.WaitState("start_popup", "show")
                .Button.WaitForClick("btn_close")
                .State.WaitState("start_popup", "default");
        }

        /// <summary>
        /// With LastRoundData the popup shows the keep/trade formula, built from
        /// SelectedItem.Reward and the round's coins, together with the last round's total. Without
        /// it the cash-out popup uses Offer.TotalWin, so Offer must be set. The finish event
        /// carrying WinData is dispatched only after the player closes the popup.
        /// </summary>
        AbstractIntervalAction ShowEndPopup(CashOrSmashClickModel dto,
                                            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (dto.LastRoundData != null)
            {
                animationBuilder.State.ChangeState("pop_ups", "end_finish");
                animationBuilder.Text.ChangeText("txt_formula_text", GetOfferFormula(dto.SelectedItem.Reward, dto.LastRoundData.Coins));
                animationBuilder.Text.ChangeText("txt_total_win", _winValueFormatter.Format(dto.LastRoundData.TotalWin));
            }
            else
            {
                animationBuilder.State.ChangeState("pop_ups", "end_cash");
                animationBuilder.Text.ChangeText("txt_total_win", _winValueFormatter.Format(dto.Offer.TotalWin));
            }


            animationBuilder.State.WaitState("end_popup", "show");
            animationBuilder.Button.WaitForClick("btn_backToGame");
            animationBuilder.State.WaitState("end_popup", "default");
            animationBuilder.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData);

            return animationBuilder.Build();
        }

        /// <summary>
        /// Animates the first pick into the saved slot. The pig is snapped onto the picked item
        /// with a zero-duration move, revealed, then moved to pin_0 over 500 ms. The letters then
        /// take the item's name, and the round popup and picks counter follow.
        /// </summary>
        private AbstractIntervalAction ZeroRoundSaveItem(CashOrSmashClickModel dto,
                                                         IActionFactoryContainer actionFactoryContainer)
        {
            var itemAnimation = $"item_{dto.SelectedItem.ItemId}";
            // The item name doubles as the state name for the flying and resting letter objects.
            var flyingItemAnimation = itemAnimation;

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            animationBuilder.Sound.PlaySound("sound_pick");
            animationBuilder.State.ChangeState("announcement", "empty");

            animationBuilder.State.ChangeState("fly_pig", "default");
            animationBuilder.State.ChangeState("fly_letters", flyingItemAnimation);
            // A zero duration places the pig on the item before it becomes visible, so the move to
            // pin_0 starts from the picked item.
            animationBuilder.Move.MoveToObjectWithDuration("fly_pig", itemAnimation, 0);
            animationBuilder.Group.Parallel().State.ChangeState(itemAnimation, "fly").
                State.ChangeState("fly_pig", "show").Group.End();
            animationBuilder.State.WaitState("timer", "play0");

            animationBuilder.Move.MoveToObjectWithDuration("fly_pig", "pin_0", 500);
            animationBuilder.Group.Parallel();
            animationBuilder.State.ChangeState("letters", flyingItemAnimation, false);
            animationBuilder.State.ChangeState("active_letters", flyingItemAnimation, false);
            animationBuilder.Group.End();
            animationBuilder.State.WaitState("plank", "anim");

            animationBuilder.State.WaitState("plank", "static");
            animationBuilder.State.ChangeState(itemAnimation, "none");

            animationBuilder.General.Custom(ShowRoundPopup(dto, actionFactoryContainer));

            // The picks count is written into the picks text, and then the announcement's
            // "picks" state is shown.
            animationBuilder.Text.ChangeText("txt_picks", dto.PicksLeft.ToString());
            animationBuilder.State.ChangeState("announcement", "picks");

            return animationBuilder.Build();
        }

        /// <summary>
        /// Round 0 is shown as round 1. Example: RoundIndex 0 sets txt_round to "1" and the voice
        /// state to "play1", while RoundIndex 3 gives "3" and "play3".
        /// </summary>
        AbstractIntervalAction ShowRoundPopup(CashOrSmashClickModel dto,
                                              IActionFactoryContainer actionFactoryContainer)
        {
            var roundIndex = dto.RoundIndex;
            if (roundIndex == 0)
            {
                roundIndex = 1;
            }

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The round voice state name comes from the possibly adjusted round number.
            var sound = $"play{roundIndex}";
            animationBuilder.Group.Parallel();
            animationBuilder.Text.ChangeText("txt_picks_round", dto.PicksLeft.ToString());
            animationBuilder.Text.ChangeText("txt_round", roundIndex.ToString());
            animationBuilder.State.ChangeState("sound_roundVo", sound, false);
            animationBuilder.Group.End();
            animationBuilder.State.WaitState("round", "show");
            animationBuilder.State.ChangeState("round", "default", false);
            animationBuilder.State.ChangeState("interact_item_0", "disable");

            return animationBuilder.Build();
        }

        /// <summary>
        /// Hides the pick UI, then plays each played item in order: pig flight, then a single smash
        /// when PreviousFeature is -1, otherwise a re-smash.
        /// </summary>
        AbstractIntervalAction ShowRewardAnimation(CashOrSmashClickModel dto,
                                                   IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            animationBuilder.State.WaitState("announcement", "empty");
            animationBuilder.State.WaitState("plank", "hide");
            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState("item_box", "shrink");
            animationBuilder.State.WaitState("lucy_smash", "static");
            animationBuilder.Group.End();
            animationBuilder.State.ChangeState("item_box", "stay", false);
            animationBuilder.State.ChangeState("sound_bg", "play1", false);

            // Only the first item's flight plays the smashing voice and disables the interact
            // button.
            bool isPlayed = true;
            for (int i = 0; i < dto.PlayedItemDuringRound.Length; i++)
            {
                var playItem = dto.PlayedItemDuringRound[i];
                animationBuilder.General.Custom(GetPigFlyingAmination(playItem, actionFactoryContainer, isPlayed));
                isPlayed = false;
                if (playItem.PreviousFeature == -1)
                {
                    animationBuilder.General.Custom(GetSmashMultipierAmination(playItem, actionFactoryContainer));
                }
                else
                {
                    animationBuilder.General.Custom(GetDoubleSmashMultipierAmination(playItem, actionFactoryContainer));
                }
            }

            animationBuilder.State.WaitState("lucy_smash", "hide");
            animationBuilder.State.ChangeState("interact_item_0", "up");

            return animationBuilder.Build();
        }

        /// <summary>
        /// Sets Lucy's letters to the item's name and waits for the item and Lucy to settle.
        /// Next(0, 4) picks a voice variant from play0 to play3, because the upper bound is
        /// exclusive.
        /// </summary>
        AbstractIntervalAction GetPigFlyingAmination(PlayItem playItem,
                                                     IActionFactoryContainer actionFactoryContainer,
                                                     bool playSmashVoSound)
        {
            var itemAnimation = $"item_{playItem.ItemId}";
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.State.ChangeState("lucy_letters", itemAnimation);
            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState(itemAnimation, "anim");
            animationBuilder.State.WaitState("lucy_smash", "idle");
            if (playSmashVoSound)
            {
                var variant = _random.Next(0, 4);
                var sound = $"play{variant}";
                animationBuilder.State.ChangeState("sound_smashingVo", sound);
                animationBuilder.State.ChangeState("interact_item_0", "disable");
            }
            animationBuilder.Group.End();

            return animationBuilder.Build();
        }

        /// <summary>
        /// Lucy's smash runs alongside a nested series that waits 600 ms before the final reveal.
        /// The two Group.End calls close the series and then the parallel group.
        /// </summary>
        AbstractIntervalAction GetSmashMultipierAmination(PlayItem playItem,
                                                          IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The "multipliers" state comes from the Reward lookup, while the final reveal uses
            // Feature directly.
            int multipierIndex = CashOrSmashConstants.MultiplierToItemId[playItem.Reward];
            var multipierIndexAnimation = $"multiplier_{multipierIndex}";
            animationBuilder.State.ChangeState("multipliers", multipierIndexAnimation);
            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState("lucy_smash", "smash");
            animationBuilder.Group.Series();
            animationBuilder.General.Delay(600);
            animationBuilder.General.Custom(GetFinalSmashAmination(playItem, actionFactoryContainer));
            animationBuilder.Group.End();
            animationBuilder.Group.End();

            return animationBuilder.Build();
        }

        /// <summary>
        /// Shows the new multiplier on "multipliers" and the previous one on "multipliers_fake"
        /// during the re-smash. The final reveal starts 600 + 1900 + 1900 = 4400 ms into the nested
        /// series.
        /// </summary>
        private AbstractIntervalAction GetDoubleSmashMultipierAmination(PlayItem playItem,
                                                                        IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var previouseMultipierIndex = playItem.PreviousFeature;
            var previouseMultipierIndexAnimation = $"multiplier_{previouseMultipierIndex}";

            var multipierIndex = playItem.Feature;
            var multipierIndexAnimation = $"multiplier_{multipierIndex}";
            // Next(0, 2) yields 0 or 1, giving swipe voice play0 or play1.
            var sound = _random.Next(0, 2);

            animationBuilder.State.ChangeState("multipliers", multipierIndexAnimation);
            animationBuilder.State.ChangeState("multipliers_fake", previouseMultipierIndexAnimation);
            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState("lucy_smash", "resmash");
            animationBuilder.Group.Series();
            animationBuilder.General.Delay(600);
            animationBuilder.Sound.PlaySound("sound_smashing");
            animationBuilder.General.Delay(1900);
            animationBuilder.State.ChangeState("sound_swipeVo", $"play{sound}", false);
            animationBuilder.General.Delay(1900);
            animationBuilder.General.Custom(GetFinalSmashAmination(playItem, actionFactoryContainer));
            // The swipe voice is reset only after the final reveal action has finished.
            animationBuilder.State.ChangeState("sound_swipeVo", "default", false);
            animationBuilder.Group.End();
            animationBuilder.Group.End();

            return animationBuilder.Build();
        }

        /// <summary>
        /// Plays the smash sound, waits 700 ms, then runs the multiplier voice and win sound
        /// together and animates the multiplier before dimming it. A Feature of 13 or more picks
        /// sound_win0, otherwise sound_win1. Example: Feature 15 gives sound_win0, voice "play15"
        /// and object multiplier_15.
        /// </summary>
        private AbstractIntervalAction GetFinalSmashAmination(PlayItem playItem,
                                                              IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var mult = playItem.Feature;
            var win = mult >= 13 ? "sound_win0" : "sound_win1";
            var multipierIndexAnimation = $"multiplier_{mult}";
            animationBuilder.Group.Series();
            animationBuilder.Sound.PlaySound("sound_smashing");
            animationBuilder.General.Delay(700);
            animationBuilder.Group.Parallel()
                .State.ChangeState("sound_multipliersVo", $"play{mult}")
                .Sound.PlaySound(win)
                .Group.End();
            animationBuilder.State.WaitState(multipierIndexAnimation, "anim");
            animationBuilder.State.ChangeState(multipierIndexAnimation, "dim", false);
            animationBuilder.Group.End();

            return animationBuilder.Build();
        }

        /// <summary>
        /// Writes the offer texts and switches background sound to play2. Outside a restore it
        /// first hides Lucy and the item box, because on restore HideGameItems has already cleared
        /// them. Previous offers are listed and shown only when the history is not empty.
        /// </summary>
        AbstractIntervalAction GetOfferAnimation(OfferData offer,
                                                 IActionFactoryContainer actionFactoryContainer, bool isRestoring)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.Text.ChangeText("txt_multiplier_offer", _valueFormatter.Format(offer.Multiplier) + "x");
            animationBuilder.Text.ChangeText("txt_formulaText", GetOfferFormula(offer.Multiplier, offer.Coins));
            animationBuilder.State.ChangeState("sound_bg", $"play{2}", false);

            if (!isRestoring)
            {
                animationBuilder.Group.Parallel();
                animationBuilder.State.WaitState("lucy_smash", "hide");
                animationBuilder.State.WaitState("item_box", "hide");
                animationBuilder.Group.End();
            }
            animationBuilder.State.WaitState("safe", "show");

            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState("bankers", $"banker{offer.Index}");
            animationBuilder.State.WaitState("offer", "show");
            animationBuilder.Group.End();
            if (offer.History.Count > 0)
            {
                for (int i = 0; i < offer.History.Count; i++)
                {
                    var index = i;
                    // Each history value is cast to int before formatting, so any fraction is
                    // truncated.
                    animationBuilder.Text.ChangeText($"txt_multiplier{index}", _valueFormatter.Format((int)offer.History[index]) + "x");
                }
                animationBuilder.State.WaitState("prev_offer", "show");
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// The product is rounded with Math.Round's default to-even mode. Example: multiplier 3 and
        /// coins 1250.5 give 3751.5, so the values formatted are 3, 1250.5 and 3752. A product of
        /// 2.5 would round to 2.
        /// </summary>
        private string GetOfferFormula(int multiplier, double coins)
        {
            return _valueFormatter.Format(multiplier) + " X " + _valueFormatter.Format(coins) + " = " + _valueFormatter.Format(Math.Round(multiplier * coins, 0));

        }

        /// <summary>
        /// Resets the safe, bankers and offer panels together. Before the last round it restores
        /// the picks UI and the round popup; on the last round it starts the keep/trade round. In
        /// both cases the interact button ends in "up".
        /// </summary>
        AbstractIntervalAction GetDeclineOfferAnimations(CashOrSmashClickModel dto,
                                                         IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.Text.ChangeText("txt_picks", dto.PicksLeft.ToString());
            animationBuilder.Group.Parallel();
            animationBuilder.State.ChangeState("safe", "default", false);
            animationBuilder.State.ChangeState("bankers", "default", false);
            animationBuilder.State.ChangeState("offer", "default", false);
            animationBuilder.State.ChangeState("prev_offer", "default", false);
            animationBuilder.Group.End();
            if (dto.RoundIndex != CashOrSmashConstants.LastRoundIndex)
            {
                animationBuilder.State.ChangeState("sound_bg", "play0", false);
                animationBuilder.State.WaitState("item_box", "next");
                animationBuilder.State.ChangeState("announcement", "picks");
                animationBuilder.State.WaitState("plank", "show");
                animationBuilder.General.Custom(ShowRoundPopup(dto, actionFactoryContainer));
            }
            else
            {
                animationBuilder.General.Custom(GetLastRoundBeginAnim(dto.LastRoundData, actionFactoryContainer, false));
            }

            animationBuilder.State.ChangeState("interact_item_0", "up");

            return animationBuilder.Build();
        }

        /// <summary>
        /// Sets the keep and trade letters, background sound and max multiplier together, then
        /// shows Lucy, the last-round banner and her idle loop with the keep voice. When restoring,
        /// Lucy's show state is set with ChangeState instead of WaitState.
        /// </summary>
        AbstractIntervalAction GetLastRoundBeginAnim(LastRoundData lastRoundData,
                                                     IActionFactoryContainer actionFactoryContainer,
                                                     bool isRestoring)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var itemAnimationKeep = $"item_{lastRoundData.KeepItemId}";
            var itemAnimationTrade = $"item_{lastRoundData.TradeItemId}";

            animationBuilder.Group.Parallel();
            animationBuilder.State.ChangeState("letters_keep", itemAnimationKeep);
            animationBuilder.State.ChangeState("letters_trade", itemAnimationTrade);
            animationBuilder.State.ChangeState("sound_bg", "play1", false);
            animationBuilder.Text.ChangeText("txt_multiplier", _valueFormatter.Format(lastRoundData.MaxMultiplier) + "x");
            animationBuilder.Group.End();

            if (!isRestoring)
            {
                animationBuilder.State.WaitState("lucy_final", "show");
            }
            else
            {
                animationBuilder.State.ChangeState("lucy_final", "show");
            }
            animationBuilder.Sound.PlaySound("sound_final");
            animationBuilder.State.WaitState("round", "last");
            animationBuilder.State.ChangeState("round", "default", false);
            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState("lucy_final", "idle");
            animationBuilder.Sound.PlaySound("sound_keepVo");
            animationBuilder.Group.End();

            return animationBuilder.Build();
        }

        /// <summary>
        /// A KeepItemId other than -1 means the kept item is smashed: KeepRewardId with "smash0".
        /// Otherwise it is TradeRewardId with "smash1". Example: KeepItemId 4 and KeepRewardId 7
        /// give final_multipliers multiplier_7 and lucy_final smash0. The dimmed reward then
        /// animates and dims while the win voice plays, and 1500 ms more are held at the end.
        /// </summary>
        AbstractIntervalAction GetLastRoundEndAnimation(LastRoundData lastRoundData,
                                                        IActionFactoryContainer actionFactoryContainer)
        {
            // Both branches below overwrite these -1 defaults.
            int state = -1;
            int reward = -1;

            if (lastRoundData.KeepItemId != -1)
            {
                reward = lastRoundData.KeepRewardId;
                state = 0;
            }
            else
            {
                reward = lastRoundData.TradeRewardId;
                state = 1;
            }

            var multipierIndexAnimation = $"multiplier_{reward}";

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            animationBuilder.State.ChangeState("final_multipliers", multipierIndexAnimation);
            animationBuilder.Group.Parallel();
            animationBuilder.State.WaitState("lucy_final", $"smash{state}");
            // The smashing sound starts 600 ms into Lucy's smash animation.
            animationBuilder.Group.Series().General.Delay(600).Sound.PlaySound("sound_smashing").Group.End();
            animationBuilder.Group.End();

            animationBuilder.Group.Parallel();
            animationBuilder.Group.Series();
            animationBuilder.State.WaitState(($"multiplier_{lastRoundData.DimmedRewardId}"), "anim");
            animationBuilder.State.WaitState($"multiplier_{lastRoundData.DimmedRewardId}", "dim");
            animationBuilder.Group.End();
            animationBuilder.Sound.PlaySound("sound_winVo");
            animationBuilder.Group.End();

            animationBuilder.General.Delay(1500);

            return animationBuilder.Build();
        }
    }
}
