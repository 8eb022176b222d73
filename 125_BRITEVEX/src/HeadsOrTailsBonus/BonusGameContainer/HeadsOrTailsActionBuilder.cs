/*
 * Builds the animation sequences for a heads-or-tails coin bonus game. There is an intro with a
 * start popup, prize, multiplier labels and random coin faces; a restore sequence rebuilt from a
 * saved start model; instant feedback for each button press; and the response to each server
 * result. State is kept across calls: start or restore stores the prize and multipliers, a click
 * stores the player's choice, and each coin's last recorded value picks its next flip state. Each
 * multiplier-panel update appends that round's earned count, which the finish sequence sums into
 * the total next to the prize. Calls must run start or restore first, then each click before its
 * click response.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.HeadsOrTailsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;


namespace BRITEVEX.HeadsOrTailsBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    /// <summary>
    /// Its fields carry progress from one build call to the next, so one instance follows one game
    /// from start or restore to finish.
    /// </summary>
    public class HeadsOrTailsActionBuilder:
        IMinigameActionBuilder<HeadsOrTailsStartModel, HeadsOrTailsClickModel>
    {
        /// <summary>
        /// Formats the prize and total win texts, and also drives the animated prize count-up at
        /// the finish.
        /// </summary>
        private readonly IValueFormatter _valueFormatter;

        /// <summary>
        /// Earned multiplier per scored round, appended in call order by ShowMultipliersAnimation;
        /// ShowFinishAnimation treats each index as a round id when it names elements.
        /// </summary>
        private readonly List<int> _multipliersWinCount;
        /// <summary>
        /// Maps a coin id to its last recorded value, 0 or 1. Each flip reads it to choose between
        /// a plain flip state and a from-heads state, so every coin in a click response needs an
        /// entry, created by the intro or the restore.
        /// </summary>
        private readonly Dictionary<int, int> _prevCoinsStates;

        /// <summary>
        /// Multipliers indexed by round id; empty until a start or restore build replaces the list
        /// with the model's.
        /// </summary>
        private List<double> _multipliers;
        /// <summary>
        /// Start value of the final prize count-up in ShowFinishAnimation.
        /// </summary>
        private double _startPrize;
        /// <summary>
        /// Choice from the latest click, compared only against 0. It selects button locks, coin
        /// flip targets, highlight states and disappear states in later builds.
        /// </summary>
        private int _userChoice;

        public HeadsOrTailsActionBuilder()
        {
            _valueFormatter = new SimpleRangeFormatContainer();
            _multipliers = new List<double>();
            _multipliersWinCount = new List<int>();
            _prevCoinsStates = new Dictionary<int, int>();
        }

        /// <summary>
        /// Runs as a series. The start popup blocks until btn_start is clicked. A fast parallel
        /// group then sets the game state, prize, multiplier labels and intro buttons. Random coin
        /// faces and the pick animation follow, and finally the first multiplier panel is
        /// activated.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildStartAnimation(
            HeadsOrTailsStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Stored because click responses and the finish sequence use them later without
            // receiving the start model again.
            _startPrize = dto.StartPrize;
            _multipliers = dto.Multipliers;

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            ShowStartPopup(animationBuilder);

            animationBuilder.State.ChangeState("game", "play");
            // Steps between Parallel and Group.End run together; the group must be closed before
            // the series continues.
            animationBuilder.Group.Parallel(ParallelType.Fast);
            
            animationBuilder.Text.ChangeText("prize", _valueFormatter.Format(dto.StartPrize));
            UpdateMultipliersText(animationBuilder, dto.Multipliers);
            animationBuilder.State.ChangeState("btn_heads", "intro_static");
            animationBuilder.State.ChangeState("btn_tails", "intro_static");

            animationBuilder.Group.End();

            // Also fills _prevCoinsStates, which every later coin flip reads.
            ShowIntroCoinsAnimation(animationBuilder, dto);
            ShowIntroPickAnimation(animationBuilder);

            // Only panel 0 is activated here; later panels are activated by
            // ShowMultipliersAnimation as rounds are scored.
            animationBuilder.State.ChangeState("multiplayer_0", "animation");
            animationBuilder.State.ChangeState("btn_info", "up");


            return animationBuilder.Build();
        }

        /// <summary>
        /// Skips the popup and intro, so it starts the background sound itself. The buttons go
        /// straight to "up", and the restored coin faces and scored panels are applied in one
        /// parallel group.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildRestoreAnimation(
            HeadsOrTailsStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            _startPrize = dto.StartPrize;
            _multipliers = dto.Multipliers;

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            animationBuilder.State.ChangeState("game", "play");
            animationBuilder.Sound.PlaySound("sound_bg");
            animationBuilder.Group.Parallel(ParallelType.Fast);

            animationBuilder.Text.ChangeText("prize", _valueFormatter.Format(dto.StartPrize));
            UpdateMultipliersText(animationBuilder, dto.Multipliers);
            animationBuilder.State.ChangeState("btn_heads", "up");
            animationBuilder.State.ChangeState("btn_tails", "up");
            // Fills _prevCoinsStates and appends one win count per round before dto.RoundId.
            ShowRestoreAnimation(animationBuilder, dto);

            animationBuilder.Group.End();

            return animationBuilder.Build();
        }

        /// <summary>
        /// Builds immediate parallel feedback before any server result. For Info, choice 0 hides
        /// the info button and shows the help pages; any other choice reverses both. Otherwise,
        /// choice 0 locks btn_heads and keeps btn_tails in intro_static, and any other choice does
        /// the opposite.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickAnimation(
            UserActionResult userActionResult,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Saved here so the following click response flips and locks according to this choice.
            _userChoice = userActionResult.UserChoose;

            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            if (userActionResult.UserActionType == UserActionType.Info)
            {
                animationBuilder.State.ChangeState("btn_info", _userChoice == 0 ? "hide" : "up");
                animationBuilder.State.ChangeState("help_pages", _userChoice == 0 ? "show" : "hide");
            }
            else
            {
                animationBuilder.State.ChangeState("btn_tails", _userChoice == 0 ? "intro_static" : "lock");
                animationBuilder.State.ChangeState("btn_heads", _userChoice == 0 ? "lock" : "intro_static");
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Flips every coin, then branches on the result. A finishing response with round id 7
        /// scores two batches: coins in the penultimate set on panel 7, then coins in the last set
        /// on panel 8, then the finish. Any other response highlights the unselected coins, flies
        /// the selected coins to this round's pin and scores that panel.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickResponseAnimation(
            HeadsOrTailsClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            ShowRotateCoinsAnimation(dto, animationBuilder);

            if (dto.State == MiniGameClickState.FinishMiniGame &&
                dto.RoundId == 7)
            {
                // Choice 0 locks btn_tails and any other choice locks btn_heads; this is the
                // button the click build left in intro_static.
                animationBuilder.State.ChangeState(_userChoice == 0 ? "btn_tails" : "btn_heads", "lock");

                // Grouped by feature id set rather than Selected, because each set is scored on
                // its own panel.
                var lastCoins = dto.Coins
                    .Where(coin => HeadsOrTailsConstants.PenultimateRoundCoinsIds.Contains(coin.FeatureId))
                    .ToList();

                var currentCoins = dto.Coins
                    .Where(coin => HeadsOrTailsConstants.LastRoundCoinsIds.Contains(coin.FeatureId))
                    .ToList();

                TryShowMoveCoinsToMultiplierAnimation(animationBuilder, lastCoins, dto.RoundId);
                // Passing MiddleMiniGame switches panel roundId + 1 to its animation state before
                // that panel is scored below.
                ShowMultipliersAnimation(
                    animationBuilder,
                    lastCoins.Count,
                    dto.RoundId,
                    MiniGameClickState.MiddleMiniGame);

                // Separates the scoring of the two batches.
                animationBuilder.General.Delay(1500);

                TryShowMoveCoinsToMultiplierAnimation(animationBuilder, currentCoins, dto.RoundId + 1);
                ShowMultipliersAnimation(animationBuilder, currentCoins.Count, dto.RoundId + 1, dto.State);
                ShowFinishAnimation(animationBuilder, dto);
            }
            else
            {
                // In this branch Selected marks coins that fly to the multiplier, and every other
                // coin gets the highlight.
                var correctCoins = dto.Coins
                    .Where(coin => coin.Selected)
                    .ToList();

                var incorrectCoins = dto.Coins
                    .Where(coin => !coin.Selected)
                    .ToList();
                
                TryShowHighlightCoinsAnimation(animationBuilder, incorrectCoins);
                animationBuilder.General.Delay(500);

                TryShowMoveCoinsToMultiplierAnimation(animationBuilder, correctCoins, dto.RoundId);
                // The count equals correctCoins.Count.
                ShowMultipliersAnimation(animationBuilder, dto.Coins.Count(coin => coin.Selected), dto.RoundId, dto.State);

                // Any other state leaves the buttons as they are.
                if (dto.State == MiniGameClickState.MiddleMiniGame)
                {
                    animationBuilder.State.ChangeState("btn_tails", "up");
                    animationBuilder.State.ChangeState("btn_heads", "up");
                }
                else if (dto.State == MiniGameClickState.FinishMiniGame)
                {
                    animationBuilder.State.ChangeState(_userChoice == 0 ? "btn_tails" : "btn_heads", "lock");
                    ShowFinishAnimation(animationBuilder, dto);
                }
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Flips all coins in one fast parallel group with the rotation sound. Each coin's target
        /// depends on the choice, on whether it matched, and on its stored value. It matches if it
        /// is selected before round 7, or if it is in the penultimate set. Example: choice 0, a
        /// selected coin in round 3 with stored value 1 plays "animl_heads_heads" and then stores
        /// 0.
        /// </summary>
        private void ShowRotateCoinsAnimation(
            HeadsOrTailsClickModel dto,
            IAnimationBuilder builder)
        {
            builder.Group.Parallel(ParallelType.Fast);
            builder.Sound.PlaySound("sound_rotation");

            foreach (var coin in dto.Coins)
            {
                if (_userChoice == 0)
                {
                    // && binds tighter than ||, so this reads as (Selected && RoundId < 7) ||
                    // penultimate-set membership.
                    if (coin.Selected && dto.RoundId < 7 ||
                        HeadsOrTailsConstants.PenultimateRoundCoinsIds.Contains(coin.FeatureId))
                    {
                        // The indexer needs an entry for coin.Id and throws KeyNotFoundException
                        // without one.
                        builder.State.WaitState(
                            $"coin_{coin.Id}",
                            _prevCoinsStates[coin.Id] == 0 ? "animl_heads" : "animl_heads_heads");
                    }
                    else
                    {
                        builder.State.WaitState(
                            $"coin_{coin.Id}",
                            _prevCoinsStates[coin.Id] == 0 ? "animl_tails" : "animl_heads_tails");
                    }
                }
                else
                {
                    if (coin.Selected && dto.RoundId < 7 ||
                        HeadsOrTailsConstants.PenultimateRoundCoinsIds.Contains(coin.FeatureId))
                    {
                        builder.State.WaitState(
                            $"coin_{coin.Id}",
                            _prevCoinsStates[coin.Id] == 0 ? "animl_tails" : "animl_heads_tails");
                    }
                    else
                    {
                        builder.State.WaitState(
                            $"coin_{coin.Id}",
                            _prevCoinsStates[coin.Id] == 0 ? "animl_heads" : "animl_heads_heads");
                    }
                }

                // Records the player's choice as the value the next flip of this coin reads.
                _prevCoinsStates[coin.Id] = _userChoice;
            }

            builder.Group.End();
        }

        /// <summary>
        /// An empty list adds no group and no sound. Otherwise every coin waits on win_tail for
        /// choice 0 or win_head for any other choice, together with the highlight sound.
        /// </summary>
        private void TryShowHighlightCoinsAnimation(IAnimationBuilder builder, List<CoinDto> coins)
        {
            if (coins.Count == 0)
            {
                return;
            }
            
            builder.Group.Parallel(ParallelType.Fast);

            foreach (var coin in coins)
            {
                builder.State.WaitState(
                    $"coin_{coin.Id}", 
                    _userChoice == 0 ? "win_tail" : "win_head");
            }
            
            builder.Sound.PlaySound("sound_coin_highlighting");

            builder.Group.End();
        }
        
        /// <summary>
        /// An empty list adds nothing, not even the delay. Otherwise, in phase one each icon is
        /// placed on its coin while the coin plays its disappear state. After 100 ms, all icons fly
        /// together to multiplayer_pin_{roundId} over 500 ms with the win sound.
        /// </summary>
        private void TryShowMoveCoinsToMultiplierAnimation(IAnimationBuilder builder, List<CoinDto> coins, int roundId)
        {
            if (coins.Count == 0)
            {
                return;
            }

            builder.Group.Parallel(ParallelType.Fast);

            foreach (var coin in coins)
            {
                // Placing the icon first makes its flight start at the coin's position.
                builder.Position.ChangePosition($"icon_{coin.Id}",
                    $"coin_{coin.Id}");
                builder.State.ChangeState($"coin_{coin.Id}",
                    _userChoice == 0 ? "disappear_head" : "disappear_tail");
            }

            builder.Group.End();
            builder.General.Delay(100);
            builder.Group.Parallel(ParallelType.Fast);

            foreach (var coin in coins)
            {
                builder.State.WaitState($"icon_{coin.Id}", "fly");
                builder.Move.MoveToObjectWithDuration(
                    $"icon_{coin.Id}", 
                    $"multiplayer_pin_{roundId}", 
                    500);
            }
            
            builder.Sound.PlaySound("sound_win");

            builder.Group.End();
        }

        /// <summary>
        /// Label x{i} shows "X" plus the multiplier's default ToString, which uses the current
        /// culture. Example: 2.5 at index 1 makes x1 read "X2.5".
        /// </summary>
        private void UpdateMultipliersText(IAnimationBuilder builder, List<double> multipliers)
        {
            for (var i = 0; i < multipliers.Count; i++)
            {
                builder.Text.ChangeText($"x{i}", $"X{multipliers[i]}");
            }
        }

        /// <summary>
        /// Waits 1 s and hides the info button, then walks the win counts from the last index down,
        /// skipping zeros. For each round, a tally flies from that round's pin to pin_prize and the
        /// running total updates the "multiplayer" text. Example: counts [2, 0, 3] show "3X", skip
        /// index 1, then show "5X". The buttons then disappear, the prize counts from _startPrize
        /// to dto.TotalWin over 1000 ms, and the end popup follows.
        /// </summary>
        private void ShowFinishAnimation(IAnimationBuilder builder, HeadsOrTailsClickModel dto)
        {
            builder.General.Delay(1000);
            builder.State.ChangeState("btn_info", "hide");
            
            var totalMultipliersCount = 0;
            
            for (var roundId = _multipliersWinCount.Count - 1; roundId >= 0; roundId--)
            {
                if (_multipliersWinCount[roundId] == 0)
                {
                    continue;
                }

                builder.Position.ChangePosition(
                    $"tally_flying_{roundId}",
                    $"multiplayer_pin_{roundId}");

                totalMultipliersCount += _multipliersWinCount[roundId];
                
                builder.Sound.PlaySound("sound_flying_col");
                builder
                    .Group
                    .Parallel(ParallelType.Fast)
                    .State
                    .WaitState($"multiplayer_{roundId}", "collecting")
                    .State.WaitState($"tally_flying_{roundId}", "fly")
                    .Move.MoveToObjectWithDuration(
                        $"tally_flying_{roundId}", "pin_prize", 500)
                    .Group.End()
                    .Text.ChangeText("multiplayer", $"{totalMultipliersCount}X")
                    .State.WaitState("prize_parent", "multiplayer_increase_anim")
                    .State.WaitState("prize_parent", "multiplayer_static")
                    .General.Delay(1000);
            }

            builder
                .Group
                .Parallel(ParallelType.Fast)
                .State.ChangeState("btn_tails", "disappear")
                .State.ChangeState("btn_heads", "disappear")
                .Group.End()
                .Group.Parallel(ParallelType.Fast)
                .Sound.PlaySound("sound_final_prize")
                .State.WaitState("prize_parent", "final_prize")
                .Group.End()
                .Text.AnimateTextProgress("prize", _startPrize, dto.TotalWin, 1000, _valueFormatter)
                .General.Delay(2000);

            ShowEndPopup(builder, dto);
        }

        /// <summary>
        /// Appends the round's earned count, resets the panel to default, and then marks it dark
        /// for zero coins or bright with a coin tally. Unless finishing, it also activates the next
        /// panel. Restore passes playSound false to stay silent.
        /// </summary>
        private void ShowMultipliersAnimation(IAnimationBuilder builder, int coinsCount,
            int roundId, MiniGameClickState state, bool playSound = true)
        {
            // The cast truncates: 3 coins at multiplier 1.5 gives 4. roundId must be a valid index
            // into _multipliers, and the append happens on every call.
            _multipliersWinCount.Add((int) (coinsCount * _multipliers[roundId]));

            builder.Group.Parallel(ParallelType.Fast);

            builder
                .State.ChangeState(
                    $"multiplayer_{roundId}",
                    "default");

            if (coinsCount == 0)
            {
                builder.State.ChangeState(
                    $"multiplayer_{roundId}",
                    "dark");
            }
            else
            {
                if (playSound)
                {
                    builder.Sound.PlaySound("sound_flying");
                }

                builder
                    .State.ChangeState($"multiplayer_{roundId}", "bright")
                    .Text.ChangeText($"tallyCoins_{roundId}",
                        coinsCount.ToString())
                    .State.ChangeState(
                        $"multiplayer_1_{roundId}", "collecting");
            }

            // When finishing, no panel beyond the last scored one is activated.
            if (state != MiniGameClickState.FinishMiniGame)
            {
                builder.State.ChangeState(
                    $"multiplayer_{roundId + 1}", "animation");
            }

            builder.Group.End();
        }

        /// <summary>
        /// WaitForClick holds the series until btn_start is pressed, so the background and intro
        /// sounds start only after the popup hides.
        /// </summary>
        private void ShowStartPopup(IAnimationBuilder builder)
        {
            builder
                .Sound.PlaySound("sound_start")
                .State.WaitState("start_popup", "show")
                .Button.WaitForClick("btn_start")
                .Sound.PlaySound("sound_btnBackToGame")
                .State.WaitState("start_popup", "hide")
                .State.ChangeState("start_popup", "default")
                .Sound.PlaySound("sound_bg")
                .Sound.PlaySound("sound_intro")
                ;
        }

        /// <summary>
        /// The total win text is set before the popup shows. The finish event carrying dto.WinData
        /// is dispatched only after btn_backToGame is clicked, and before the popup hides.
        /// </summary>
        private void ShowEndPopup(IAnimationBuilder builder, HeadsOrTailsClickModel dto)
        {
            builder
                .Text.ChangeText("txt_total_win", _valueFormatter.Format(dto.TotalWin))
                .State.WaitState("end_popup", "show")
                .Sound.StopSound("sound_bg")
                .State.ChangeState("game", "default")
                .Button.WaitForClick("btn_backToGame")
                .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
                .State.WaitState("end_popup", "hide");
        }
        
        /// <summary>
        /// Random.Next(0, 2) yields 0 or 1, and 0 shows tails. Coins are addressed by list index as
        /// coin_0, coin_1 and so on. Dictionary.Add throws if an id is already stored, so this must
        /// run before any other entries exist.
        /// </summary>
        private void ShowIntroCoinsAnimation(IAnimationBuilder builder, HeadsOrTailsStartModel dto)
        {
            var random = new System.Random();

            builder.Group.Parallel(ParallelType.Fast);

            for (var i = 0; i < dto.Coins.Count; i++)
            {
                var value = random.Next(0, 2);
                var startState = value == 0
                    ? "initial_tails"
                    : "initial_heads";

                builder.State.ChangeState(
                    $"coin_{i}",
                    startState);

                _prevCoinsStates.Add(i, value);
            }

            builder.Group.End();
        }

        /// <summary>
        /// Coins with Selected false get a face from feature id parity: even shows "head" and
        /// stores 1, odd shows "tail" and stores 0. Selected coins are counted for each finished
        /// round through RestoringMap and scored silently. Example: RoundId 2 scores rounds 0 and
        /// 1.
        /// </summary>
        private void ShowRestoreAnimation(IAnimationBuilder builder, HeadsOrTailsStartModel dto)
        {
            var correctCoins = dto.Coins.Where(coin => !coin.Selected).ToList();
            var incorrectCoins = dto.Coins.Where(coin => coin.Selected).ToList();
            
            foreach (var coin in correctCoins)
            {
                var value = coin.FeatureId % 2 == 0;
                var startState = value
                    ? "head"
                    : "tail";

                builder.State.ChangeState(
                    $"coin_{coin.Id}",
                    startState);

                _prevCoinsStates.Add(coin.Id, value ? 1 : 0);
            }
            
            for (var roundId = 0; roundId < dto.RoundId; roundId++)
            {
                var coinsCount = incorrectCoins
                    .Count(coin => HeadsOrTailsConstants.RestoringMap[roundId].Contains(coin.FeatureId));
                    
                ShowMultipliersAnimation(builder, coinsCount, roundId, MiniGameClickState.MiddleMiniGame, false);
            }
        }

        /// <summary>
        /// The buttons go "up" only after pick_anim finishes.
        /// </summary>
        private void ShowIntroPickAnimation(IAnimationBuilder builder)
        {
            builder.State.WaitState("pick_anim", "anim");
            builder.State.ChangeState("btn_heads", "up");
            builder.State.ChangeState("btn_tails", "up");
        }
    }
}
