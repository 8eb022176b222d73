/*
 * Builds the animation sequences for a wheel-driven card-track bonus game: an intro or restore
 * sequence, a wheel spin on click, and a response sequence when the server's click result arrives.
 * The class keeps state between calls: the last active card, a running coins total, the cards
 * already flipped, and the wheel wedges marked as start-game. The intro must run first, because it
 * seeds that state from the start model. Each click response then animates from the cached
 * position to the new active card. Only after that does it overwrite the cache with the server
 * values, so every method it calls still sees the previous position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.RubyVsPearlFreeSpinsGame.Contracts;
using BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    /// <summary>
    /// One instance is meant to serve one game session, because its fields carry progress from the
    /// intro through every click response; a fresh instance starts at card 1 with nothing selected.
    /// </summary>
    public class RubyVsPearlFreeSpinsMiniGameActionBuilder : IMinigameActionBuilder<RubyVsPearlFreeSpinsMiniGameStartModel, RubyVsPearlFreeSpinsMiniGameClickModel>
    {
        /// <summary>
        /// Formats the full coin totals shown in the two total-win texts.
        /// </summary>
        private readonly IValueFormatter _valueFormatter = new FloorDecimalRangeFormatter();
        /// <summary>
        /// Formats the shorter amounts shown on cards and wheel segments, using the short range
        /// presets.
        /// </summary>
        private readonly IValueFormatter _truncatedValueFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
        /// <summary>
        /// Ids of cards treated as already flipped. It decides between "flip" and "dim" when a card
        /// is left, and whether a "_coins" suffix is used. Ids are only ever added, never removed.
        /// </summary>
        private readonly List<int> _itemsSelectionState = new List<int>();
        /// <summary>
        /// Wedge ids switched to "start_game" while the track passes cards 21 to 25; StopWheel
        /// picks from this list on completion.
        /// </summary>
        private readonly List<int> _startGameWheelWedges = new List<int>();
        /// <summary>
        /// Active card from the previous step; 1 until the intro replaces it with the server's
        /// current card.
        /// </summary>
        private int _cachedPosition = 1;
        /// <summary>
        /// Running coin total; BuildCoinsWinAnimation adds to it to show the new total, and each
        /// click response then resets it to the server's total.
        /// </summary>
        private double _cachedTotalWin;

        public AbstractIntervalAction BuildStartAnimation(RubyVsPearlFreeSpinsMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            // Start and restore share one sequence; BuildIntroAnimation chooses "intro" or
            // "restoring" from dto.State.
            return BuildIntroAnimation(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(RubyVsPearlFreeSpinsMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return BuildIntroAnimation(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Seeds the cached state and then sets every text and state the track shows, so a restored
        /// game looks like the saved one. The animation itself comes last: the "intro" or
        /// "restoring" game state, the reel layout, and then a wait for "ingame".
        /// </summary>
        private AbstractIntervalAction BuildIntroAnimation(RubyVsPearlFreeSpinsMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _cachedTotalWin = dto.MiniGameData.TotalCoinsWin;
            // Cards are looked up by id 1 to 25, so First throws InvalidOperationException if any
            // of those ids is missing from Items.
            for (int i = 1; i <= 25; i++)
            {
                var item = dto.MiniGameData.Items.First(x => x.ItemId == i);
                if (item.IsFirstWinCompleted)
                {
                    _itemsSelectionState.Add(item.ItemId);
                }
            }

            // Sets the free-spins count, both win totals and the "ckx_btn" state before any card
            // state changes.
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer).Text
                .ChangeText("txt_fs", $"{dto.MiniGameData.BonusFreeSpinsRewardData.FreeSpins}")
                .Text.ChangeText("txt_total_win", _valueFormatter.Format(dto.MiniGameData.TotalCoinsWin))
                .Text.ChangeText("txt_total_win_0", _valueFormatter.Format(dto.MiniGameData.SocialCoinsWin))
                .State.ChangeState("ckx_btn", "up", false);

            // Runs before _cachedPosition is replaced, so the wedge range starts at the old cached
            // value (1 on a fresh instance). Restoring at card 23 therefore marks the wedges of
            // cards 21 to 23.
            UpdateWheelItemsStates(animationBuilder, dto.MiniGameData.CurrentActiveCard);
            _cachedPosition = dto.MiniGameData.CurrentActiveCard;
            for (int i = 1; i <= 25; i++)
            {
                var item = dto.MiniGameData.Items.First(x => x.ItemId == i);
                var itemState = item.ItemId < dto.MiniGameData.CurrentActiveCard
                    ? "dim"
                    : "static";
                // "_coins" marks a double-reward card whose first win is done, except on slide
                // cards, which never get the suffix.
                string suffix = item.IsFirstWinCompleted && RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(item.ItemId) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(item.ItemId)
                    ? "_coins"
                    : string.Empty;
                animationBuilder.State.ChangeState($"item_{item.ItemId}", $"{itemState}{suffix}", false);
                var multiplierValue = item.CoinsWinAmount;
                // A slide card that is already used shows the default amount in place of its own.
                // The slide counts as used when its id is in InactiveSlides.
                if (RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.ContainsKey(item.ItemId) && dto.InactiveSlides.Contains(item.ItemId))
                {
                    multiplierValue = dto.MiniGameData.DefaultItemCoinsWinAmount;
                }
                animationBuilder.Text.ChangeText($"item_{i}",
                    _truncatedValueFormatter.Format(multiplierValue));
            }

            // CurrentActiveCard can be 0, meaning no card is active yet; then nothing is
            // highlighted.
            if (dto.MiniGameData.CurrentActiveCard > 0)
            {
                var item = dto.MiniGameData.Items.Last(x => x.ItemId == dto.MiniGameData.CurrentActiveCard);
                // Unlike the loop above, the highlight suffix also needs WinCount above 1, so an
                // active card with only one win shows plain "highlight".
                string suffix = item.IsFirstWinCompleted && item.WinCount > 1 && RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(item.ItemId) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(item.ItemId)
                    ? "_coins"
                    : string.Empty;
                animationBuilder.State.ChangeState($"item_{dto.MiniGameData.CurrentActiveCard}",
                    $"highlight{suffix}", false);
            }

            foreach (var textValue in dto.SocialCoinsWheelValues)
            {
                // Each wheel segment text comes from the keyed values in SocialCoinsWheelValues;
                // segments not listed keep their current text.
                animationBuilder.Text.ChangeText($"segment_{textValue.Key}",
                    _truncatedValueFormatter.Format(textValue.Value));
            }

            BuildActiveSlidesIndication(animationBuilder, dto.InactiveSlides);

            // Any start state other than Start plays the "restoring" state.
            string anim = dto.State == MiniGameStartState.Start ? "intro" : "restoring";
            animationBuilder.State.ChangeState("game", anim, false)
                .Sound.PlaySound("intro_sound");

            // The reel layout comes from the number of game fields already won. The wild markers
            // come from the wild-reel positions.
            SetGameStartFieldsIndications(animationBuilder, dto.MiniGameData.BonusFreeSpinsRewardData.GameFields.Length, dto.MiniGameData.WildReelsPositions);
            // The background sound starts after a 1000 delay, and the built sequence ends only
            // once "game" reaches "ingame".
            return animationBuilder.General.Delay(1000).Sound.PlaySound("bg_sound").State.WaitActiveState("game", "ingame", true).Build();
        }

        /// <summary>
        /// Sets the arrow of each inactive slide to "empty"; ids with no slide mapping are ignored.
        /// </summary>
        private static void BuildActiveSlidesIndication(
            IAnimationBuilder animationBuilder, IReadOnlyList<int> inactiveSlides)
        {
            foreach (var slide in inactiveSlides)
            {
                if (RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.ContainsKey(slide))
                {
                    animationBuilder.State.ChangeState(
                        $"arrow_{RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap[slide]}",
                        "empty", false);
                }
            }
        }

        /// <summary>
        /// Places the reels instantly at the pin centres for the current field count. It starts
        /// "anim" on the reels in play and shows the wild markers, all in one parallel group after
        /// a 400 delay.
        /// </summary>
        private static void SetGameStartFieldsIndications(IAnimationBuilder animationBuilder, int gameFieldCount, IReadOnlyList<int> wildReelsPositions)
        {
            // The map gives one pin index per reel in play; reel_i is moved to pin_reel_aray_ with
            // that index.
            int[] pinsIndices = RubyVsPearlFreeSpinsMiniGameConstants.GameFieldsCountToPinCentersMap[gameFieldCount];

            animationBuilder.General.Delay(400).Group.Parallel();
            for (int i = 0; i < pinsIndices.Length; i++)
            {
                animationBuilder
                    .Move.MoveToObjectWithDuration($"reel_{i}",
                        $"pin_reel_aray_{pinsIndices[i]}", 0);
            }

            // Exactly four reels are handled. Only reels with an index below gameFieldCount get
            // "anim"; the wild visibility is still set on all four.
            for (int i = 0; i < 4; i++)
            {
                if (i < gameFieldCount)
                {
                    animationBuilder.State.ChangeState($"reel_{i}",
                        "anim", false);
                }

                // Wild column j has the same visibility on every reel. It is shown only where
                // wildReelsPositions[j] is 1, so that list needs at least five entries.
                for (int j = 0; j < 5; j++)
                {
                    animationBuilder.General.SetVisible(
                        $"reel_{i}/wild_{j}",
                        wildReelsPositions[j] == 1);
                }
            }

            animationBuilder.Group.End();
        }

        /// <summary>
        /// Plays the spin sound and starts the wheel; the user's choice is not used, and the wheel
        /// keeps spinning until BuildClickResponseAnimation stops it.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Sound.PlaySound("sound_wheel_spin_button")
                .Wheel.Start("wheel")
                .Build();
        }


        /// <summary>
        /// Order matters here: the wheel stops first, then cards move, then the win is shown.
        /// MoveItemAnim and BuildWinAnimation compare against the old _cachedPosition, so the cache
        /// is updated only after them.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(RubyVsPearlFreeSpinsMiniGameClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            StopWheel(animationBuilder, dto);

            MoveItemAnim(animationBuilder, dto);
            BuildWinAnimation(animationBuilder, dto.MiniGameData, dto.MiniGameData.CurrentActiveCard);

            UpdateWheelItemsStates(animationBuilder, dto.MiniGameData.CurrentActiveCard);
            _cachedPosition = dto.MiniGameData.CurrentActiveCard;
            // The server's total replaces the local running total, so any drift from
            // BuildCoinsWinAnimation lasts only until this point.
            _cachedTotalWin = dto.MiniGameData.TotalCoinsWin;

            if (dto.State == MiniGameClickState.Completed)
            {
                // On completion, after a 1500 delay, the game returns to "default". Then three
                // events are dispatched: two carry the free-spins reward data and the last carries
                // the win data.
                animationBuilder.General.Delay(1500).State.ChangeState("game", "default", false)
                    .Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.MiniGameData.BonusFreeSpinsRewardData)
                    .Event.DispatchEvent("BonusGameReelsArrayGiven", dto.MiniGameData.BonusFreeSpinsRewardData)
                    .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.MiniGameData.WinData);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Marks wheel wedges as "start_game" for cards passed in the last five track positions. It
        /// returns unless the active card is between 20 and 25.
        /// </summary>
        private void UpdateWheelItemsStates(IAnimationBuilder actionBuilder, int currentActiveCard)
        {
            const int lastNotStartItemCard = 20;
            const int lastCard = 25;
            if (currentActiveCard < lastNotStartItemCard || currentActiveCard > lastCard)
            {
                return;
            }

            // Cards up to 20 are skipped because i + 5 stays within 25. For example, moving from
            // card 18 to 23 marks only the wedges of cards 21, 22 and 23. A repeated range adds
            // the same wedge to the list again.
            for (int i = _cachedPosition; i <= currentActiveCard; i++)
            {
                if (i + 5 <= lastCard)
                {
                    continue;
                }

                actionBuilder.State.ChangeState(
                    $"segment_{RubyVsPearlFreeSpinsMiniGameConstants.ItemsToWedgeIdMap[i]}",
                    "start_game", false);
                _startGameWheelWedges.Add(RubyVsPearlFreeSpinsMiniGameConstants.ItemsToWedgeIdMap[i]);
            }
        }

        /// <summary>
        /// Picks the win animation for one card; positions past 25 show nothing.
        /// </summary>
        private void BuildWinAnimation(IAnimationBuilder actionBuilder, RubyVsPearlMiniGameData miniGameData, int cardPointer)
        {
            if (cardPointer > 25)
            {
                return;
            }

            // The card did not change and no slide fired, so the spin won only the wheel's social
            // coins.
            if (cardPointer == _cachedPosition && miniGameData.ActiveSlidePosition == -1)
            {
                BuildSocialCoinsWinAnimation(actionBuilder, miniGameData);
            }
            else
            {
                // The card's WinType selects the animation; a type not listed here adds nothing to
                // the sequence.
                switch (miniGameData.Items.First(x => x.ItemId == cardPointer).WinType)
                {
                    case "freeSpins":
                        BuildFreeSpinsWinAnimation(actionBuilder, miniGameData, cardPointer);
                        break;
                    case "zones":
                        BuildGameFieldWinAnimation(actionBuilder, miniGameData, cardPointer);
                        break;
                    case "COINS_MULTIPLIER":
                        BuildCoinsWinAnimation(actionBuilder, miniGameData, cardPointer);
                        break;
                    case "wildReels":
                        BuildWildReelsAnimation(actionBuilder, miniGameData, cardPointer);
                        break;
                }
            }
        }

        /// <summary>
        /// Flies the marker from the won card to the wild-reel pin. It then shows or hides every
        /// wild marker from the new wild-reel positions, in one parallel group.
        /// </summary>
        private void BuildWildReelsAnimation(IAnimationBuilder actionBuilder, RubyVsPearlMiniGameData miniGameData, int cardPointer)
        {
            // The marker jumps to the card with zero duration, so the flight always starts from
            // that card.
            actionBuilder
                .Sound.PlaySound("sound_collection")
                .Move.MoveToObjectWithDuration("fly_0",
                    $"item_{cardPointer}", 0)
                .State.ChangeState("fly_0", "fly", false)
                .Move.MoveToObjectWithDuration("fly_0", "pin_wild_reel", 200)
                .State.ChangeState("fly_0",
                    "default", false);

            actionBuilder.Group.Parallel();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    actionBuilder.General.SetVisible(
                        $"reel_{i}/wild_{j}",
                        miniGameData.WildReelsPositions[j] == 1);
                }
            }

            actionBuilder.Group.End();
        }

        /// <summary>
        /// Adds the card's coin amount to the running total and shows it after the marker reaches
        /// the coins text. For example, a total of 1000 and a card worth 250 display 1250.
        /// </summary>
        private void BuildCoinsWinAnimation(IAnimationBuilder actionBuilder, RubyVsPearlMiniGameData miniGameData, int cardPointer)
        {
            double coinsWin = miniGameData.Items.First(x => x.ItemId == cardPointer).CoinsWinAmount;
            double newTotalAmount = _cachedTotalWin + coinsWin;
            _cachedTotalWin += coinsWin;

            actionBuilder
                .Sound.PlaySound("sound_collection")
                .Move.MoveToObjectWithDuration("fly_0",
                    $"item_{cardPointer}", 0)
                .State.ChangeState("fly_0", "fly", false)
                .Move.MoveToObjectWithDuration("fly_0", "pin_coins_txt", 200)
                .State.ChangeState("fly_0",
                    "default", false)
                .Sound.PlaySound("sound_coins_collected")
                .Text.ChangeText("txt_total_win", _valueFormatter.Format(newTotalAmount))
                .State.ChangeState("total_win_anim", "anim", false)
                .General.Delay(500);
        }

        /// <summary>
        /// Flies the marker to the reel pin, then slides the reels to the pin centres for the new
        /// field count. The sequence goes on once the newest reel reaches "anim".
        /// </summary>
        private void BuildGameFieldWinAnimation(IAnimationBuilder actionBuilder, RubyVsPearlMiniGameData miniGameData, int cardPointer)
        {
            actionBuilder
                .Sound.PlaySound("sound_collection")
                .Move.MoveToObjectWithDuration("fly_0",
                    $"item_{cardPointer}", 0)
                .State.ChangeState("fly_0", "fly", false)
                .Move.MoveToObjectWithDuration("fly_0", "pin_wild_reel", 200)
                .State.ChangeState("fly_0", "default", false)
                .Sound.PlaySound("sound_add_reel_collected");

            // The field count already includes the new field, so the layout is the one after the
            // win.
            int[] pinsIndices = RubyVsPearlFreeSpinsMiniGameConstants.GameFieldsCountToPinCentersMap[miniGameData.BonusFreeSpinsRewardData.GameFields.Length];

            actionBuilder.Group.Parallel();
            for (int i = 0; i < pinsIndices.Length; i++)
            {
                actionBuilder
                    .Move.MoveToObjectWithDuration($"reel_{i}",
                        $"pin_reel_aray_{pinsIndices[i]}", 200);
            }

            // Index GameFields.Length - 1 is the last reel in play.
            actionBuilder.Group.End().State.WaitState($"reel_{miniGameData.BonusFreeSpinsRewardData.GameFields.Length - 1}", "anim");
        }

        /// <summary>
        /// Shows the server's free-spins total, not an increment, then waits for the counter's
        /// "anim" state.
        /// </summary>
        private void BuildFreeSpinsWinAnimation(IAnimationBuilder actionBuilder, RubyVsPearlMiniGameData miniGameData, int cardPointer)
        {
            actionBuilder
                .Sound.PlaySound("sound_collection")
                .Move.MoveToObjectWithDuration("fly_0",
                    $"item_{cardPointer}", 0)
                .State.ChangeState("fly_0", "fly", false)
                .Move.MoveToObjectWithDuration("fly_0", "pin_fs", 200)
                .State.ChangeState("fly_0",
                    "default", false)
                .Sound.PlaySound("sound_free_game_increment")
                .Text.ChangeText("txt_fs",
                    miniGameData.BonusFreeSpinsRewardData.FreeSpins.ToString())
                .State.WaitState("txt_fs_anim",
                    "anim");
        }

        /// <summary>
        /// The fly_1 flight is waited on through its "fly" and "default" states rather than started
        /// here. The social coin total then shows the server's value.
        /// </summary>
        private void BuildSocialCoinsWinAnimation(IAnimationBuilder actionBuilder, RubyVsPearlMiniGameData miniGameData)
        {
            actionBuilder
                .Sound.PlaySound("sound_collection")
                .State.WaitState("fly_1", "fly")
                .State.WaitState("fly_1", "default")
                .Sound.PlaySound("sound_coins_collected")
                .Text.ChangeText("txt_total_win_0", _valueFormatter.Format(miniGameData.SocialCoinsWin))
                .State.ChangeState("total_win_anim_0", "anim", false)
                .General.Delay(500);
        }

        /// <summary>
        /// On completion the wheel stops on a random start-game wedge, or on a random mapped wedge
        /// if none was recorded, in place of the server's sector. The mapped wedge is that of a random
        /// card of the track, 1 to 25.
        /// </summary>
        private void StopWheel(IAnimationBuilder actionBuilder, RubyVsPearlFreeSpinsMiniGameClickModel dto)
        {
            // Unless the game is completed, the wheel stops on the server's sector.
            int wedgeActiveCard = dto.MiniGameData.CurrentWheelSectorId;
            if (dto.State == MiniGameClickState.Completed)
            {
                Random random = new Random();
                // Random.Next(1, 26) returns 1 to 25, matching the card ids used as keys in the
                // wedge map.
                wedgeActiveCard = _startGameWheelWedges.Any() ? _startGameWheelWedges[random.Next(_startGameWheelWedges.Count)] : RubyVsPearlFreeSpinsMiniGameConstants.ItemsToWedgeIdMap[random.Next(1, 26)];
                actionBuilder.State.ChangeState("segment_"+$"{wedgeActiveCard}", "start_game", false);
            }

            // The stop, its sound and the "segment_win" state are added for every click response,
            // completed or not.
            actionBuilder.Wheel.Stop("wheel", wedgeActiveCard)
                .Sound.PlaySound("sound_wheel_stop")
                .State.ChangeState("segment_win", "win", false);
        }

        /// <summary>
        /// Animates leaving the cached card, passing the cards in between, and highlighting the new
        /// active card. Slide moves go to BuildSlideAnimation.
        /// </summary>
        private void MoveItemAnim(IAnimationBuilder actionBuilder, RubyVsPearlFreeSpinsMiniGameClickModel dto)
        {
            // && binds tighter than ||. So this returns when the card is past 25, or when the card
            // is unchanged and no slide fired.
            if (dto.MiniGameData.CurrentActiveCard > 25 ||
                dto.MiniGameData.CurrentActiveCard == _cachedPosition &&
                dto.MiniGameData.ActiveSlidePosition == -1)
            {
                return;
            }

            if (dto.MiniGameData.ActiveSlidePosition != -1)
            {
                BuildSlideAnimation(actionBuilder, dto);
                return;
            }

            // Walks from the old position up to, but not including, the new card. A cached
            // position of 0 skips index 0 as a card, because ids start at 1.
            for (int i = _cachedPosition; i < dto.MiniGameData.CurrentActiveCard; i++)
            {
                if (i == 0)
                {
                    continue;
                }

                actionBuilder.Sound.PlaySound("sound_card_move");

                // Only the card being left changes state directly; the cards passed after it wait
                // on their "anim" state.
                if (i == _cachedPosition)
                {
                    // A double-reward card that is not a slide card flips the first time it is
                    // left, then is recorded as selected. On later passes it dims, with "_coins"
                    // because it is now selected, so "flip" and "_coins" never come together.
                    var animationToPlay = RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(_cachedPosition)
                         && _itemsSelectionState.Contains(_cachedPosition) == false && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.ContainsKey(i)
                        ? "flip"
                        : "dim";

                    var suffix = (RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(_cachedPosition)
                        && _itemsSelectionState.Contains(_cachedPosition) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.ContainsKey(i)
                            ? "_coins"
                            : string.Empty);

                    if (animationToPlay == "flip")
                    {
                        actionBuilder.Sound.PlaySound("sound_card_flip");
                    }
                    string state = $"item_{i}";
                    actionBuilder.State.ChangeState(state, $"{animationToPlay}{suffix}", false);

                    _itemsSelectionState.Add(_cachedPosition);
                }
                else
                {
                    actionBuilder.State.WaitState($"item_{i}", "anim");
                }
            }

            // Single throws unless exactly one item has the new active card's id.
            var thisCardItem = dto.MiniGameData.Items.Single(x => x.ItemId == dto.MiniGameData.CurrentActiveCard);

            string activeCardSuffix = _itemsSelectionState.Contains(dto.MiniGameData.CurrentActiveCard) && RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(thisCardItem.ItemId) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(thisCardItem.ItemId)
                ? "_coins"
                : string.Empty;

            actionBuilder
                .Sound.PlaySound("sound_card_highlighting")
                .State.ChangeState(
                    $"item_{dto.MiniGameData.CurrentActiveCard}",
                    $"win{activeCardSuffix}", false);
        }

        /// <summary>
        /// Moves through the cards up to and including the slide card and plays that card's win. It
        /// then runs the arrow, resets the slide card's amount to the default, and highlights the
        /// card the slide ends on.
        /// </summary>
        private void BuildSlideAnimation(IAnimationBuilder actionBuilder, RubyVsPearlFreeSpinsMiniGameClickModel dto)
        {
            // Same leave-and-pass logic as MoveItemAnim, but the range stops at
            // ActiveSlidePosition and the departed card gets an extra 1000 delay.
            for (int i = _cachedPosition; i <= dto.MiniGameData.ActiveSlidePosition; i++)
            {
                actionBuilder.Sound.PlaySound("sound_card_move");
                if (i == _cachedPosition)
                {
                    var animationToPlay = RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(_cachedPosition)
                        && _itemsSelectionState.Contains(_cachedPosition) == false && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(i)
                        ? "flip"
                        : "dim";

                    var suffix = (RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(_cachedPosition)
                        && _itemsSelectionState.Contains(_cachedPosition) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(i)
                            ? "_coins"
                            : string.Empty);

                    if (animationToPlay == "flip")
                    {
                        actionBuilder.Sound.PlaySound("sound_card_flip");
                    }
                    string state = $"item_{i}";
                    actionBuilder.State.ChangeState(state, $"{animationToPlay}{suffix}", false).General.Delay(1000);

                    _itemsSelectionState.Add(_cachedPosition);
                }
                else
                {
                    actionBuilder.State.WaitState($"item_{i}", "anim");
                }
            }

            // The win shown is the slide card's own reward, before the jump to CurrentActiveCard.
            BuildWinAnimation(actionBuilder, dto.MiniGameData, dto.MiniGameData.ActiveSlidePosition);

            const int actionDelay = 1000;
            // Once the arrow's "anim" state is reached, the slide card shows the default amount,
            // as the intro does for inactive slides.
            actionBuilder
            .Sound.PlaySound("sound_arrow_transition")
            .State.WaitState($"arrow_{RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap[dto.MiniGameData.ActiveSlidePosition]}", "anim")
                .Text.ChangeText($"item_{dto.MiniGameData.ActiveSlidePosition}", _truncatedValueFormatter.Format(dto.MiniGameData.DefaultItemCoinsWinAmount));

            // When the slide lands on a card before the slide card, the cards after the landing
            // card up to the slide card go back to "static". When it lands beyond the slide card,
            // this loop does nothing.
            for (int i = dto.MiniGameData.CurrentActiveCard + 1; i <= dto.MiniGameData.ActiveSlidePosition; i++)
            {
                var card = dto.MiniGameData.Items.First(x => x.ItemId == i);
                string suffix = _itemsSelectionState.Contains(card.ItemId) && RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(card.ItemId) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(card.ItemId)
                    ? "_coins"
                    : string.Empty;
                string newState = $"item_{i}";
                actionBuilder.State.ChangeState(newState, "static" + suffix ,false);
            }

            var card1 = dto.MiniGameData.Items.Single(x => x.ItemId == dto.MiniGameData.CurrentActiveCard);
            string suffix1 = _itemsSelectionState.Contains(dto.MiniGameData.CurrentActiveCard) && RubyVsPearlFreeSpinsMiniGameConstants.DoubleRewardTypeCardsIds.Contains(card1.ItemId) && !RubyVsPearlFreeSpinsMiniGameConstants.ItemsToSlideIdMap.Keys.Contains(card1.ItemId)
                ? "_coins"
                : string.Empty;
            actionBuilder.Sound.PlaySound("sound_card_highlighting")
                .State.ChangeState($"item_{dto.MiniGameData.CurrentActiveCard}",$"win{suffix1}", false)
                    .General.Delay(actionDelay);

            // The landing card counts as selected from now on, so a later pass dims it and gives
            // it "_coins" rather than flipping it.
            _itemsSelectionState.Add(dto.MiniGameData.CurrentActiveCard);
        }
    }
}
