/*
 * Builds the wheel bonus animations as series of builder steps aimed at named scene objects.
 * BuildStartAnimation styles the wheel, fills each sector from the prize list, starts the wheel
 * and waits for the main object to reach its game state. BuildClickResponseAnimation stops the
 * wheel on the won sector, highlights it, fires jackpot events or updates the free spin counter,
 * then either hides the game or restarts the wheel, switching to the golden wheel when the
 * response asks for it. The private helpers share the two formatters and only append steps to the
 * builder they are given.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.EventAggregator;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.Machines.Slots.Bonus.WheelBonus.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    /// <summary>
    /// Holds no state apart from the two formatters, so one instance can build the animations for
    /// any number of rounds.
    /// </summary>
    class WheelBonusGameActionBuilder : IMinigameActionBuilder<WheelBonusGameStartModel, WheelBonusGameClickModel>
    {
        public AbstractIntervalAction BuildStartAnimation(WheelBonusGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            // Steps added to this builder are appended in the order of the calls below.
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Golden styling is applied before the sectors are filled and before the wheel starts.
            if (dto.IsGoldenWheel)
            {
                builder.State
                    .ChangeState("wheel_bg", "golden_wheel", false)
                    .ChangeState("wheel_shield", "golden", false);
            }

            // Writes and animates the free spin counter only when the count is above zero.
            InitFsCounter(builder, dto.FreeSpinsCount);

            // The prize list index is the sector index, so item_txt_0 gets the first prize and the
            // list order decides which sector shows which prize.
            for (var idx = 0; idx < dto.WheelPrizeItems.Count; idx++)
            {
                var prizeType = dto.WheelPrizeItems[idx].Type;

                SetSectorValue(dto.WheelPrizeItems, dto.IsGoldenWheel, prizeType, builder, idx);
            }

            // BuildClickResponseAnimation later stops this wheel on the won sector.
            builder.Wheel.Start("wheel").Build();

            UpdateTotalWin(builder, dto.TotalWin);

            // The rotation sound and the wheel type sound start together; the type sound is reset
            // to default only after the main object reaches its game state, so it plays through
            // that wait.
            builder.State
                .ChangeState("sound_wheel_rotation", "play")
                .ChangeState(dto.IsGoldenWheel ? "sound_golden_wheel" : "sound_silver_wheel", "play")
                .WaitState("main", "game")
                .ChangeState(dto.IsGoldenWheel ? "sound_golden_wheel" : "sound_silver_wheel", "default");

            return builder.Build();
        }

        /// <summary>
        /// Sets the sector's state from its prize type, then writes the formatted value into a
        /// child text for coins and free spins, or, for a prize pool id, replaces the state with
        /// the mapped jackpot state, given a double_ prefix on the golden wheel, so a mapped state
        /// X becomes double_X. Both callers pass the sector's own Type as prizeType.
        /// </summary>
        private void SetSectorValue(List<WheelBonusPrizeDTO> wheelPrizeItems, bool isGoldenWheel, string prizeType, IAnimationBuilder builder, int sectorIdx)
        {
            // This state is always set first; the prizePoolId case overrides it with a second
            // change on the same object.
            builder.State.ChangeState($"item_txt_{sectorIdx}",
                WheelBonusGameConstants.SectorWinTypeToStateMap[wheelPrizeItems[sectorIdx].Type]);

            // Any prize type other than these three keeps only the state set above.
            switch (prizeType)
            {
                case "coins":
                    builder.Text.ChangeText($"item_txt_{sectorIdx}/txt_value", 
                        _formatter.Format(wheelPrizeItems[sectorIdx].Value));
                    break;

                case "prizePoolId":
                    var prizeState =
                        WheelBonusGameConstants.JackpotWinTypeToStateMap[wheelPrizeItems[sectorIdx].Value];
                    builder.State.ChangeState($"item_txt_{sectorIdx}",
                        isGoldenWheel ? "double_" + prizeState : prizeState);
                    break;

                case "freeSpinsCount":
                    builder.Text.ChangeText($"item_txt_{sectorIdx}/free_spins_value",
                        _formatter.Format(wheelPrizeItems[sectorIdx].Value));
                    break;
            }
        }

        /// <summary>
        /// Restoring has no animation of its own: a zero-length empty action is returned.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(WheelBonusGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Nothing is animated on the click itself; the visible reaction is built by
        /// BuildClickResponseAnimation.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(WheelBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Random.Next excludes its upper bound, so the offset is -2, -1, 0 or 1; a new Random
            // is created on each call.
            var stopOffset = new System.Random().Next(-2, 2);

            // A parallel group of type WaitOnlyForFirstCompleted holds two branches: a series that
            // waits 1500 and then sets the sword to moving, and the wheel stop. The stop position
            // is SectorId * 5 + stopOffset, for example sector 3 with offset -1 gives 14. The
            // sword switches to win only after the group ends.
            builder.Group.Parallel(ParallelType.WaitOnlyForFirstCompleted)
                .Series()
                .General.Delay(1500)
                .State.ChangeState("sword", "moving")
                .Group.End()
                .Wheel.Stop("wheel", dto.WonItem.SectorId * 5 + stopOffset)
                .Group.End()
                .State.ChangeState("sword", "win");

            // The rotation sound is reset only after the stop group has ended.
            builder.State.ChangeState("sound_wheel_rotation", "default");

            // The won sector's base state is worked out as in SetSectorValue, but the double_
            // prefix is chosen by the inverse flag: it applies when the wheel is not regular.
            string state;
            if (dto.WonItem.Type == "prizePoolId")
            {
                var prizeState = WheelBonusGameConstants.JackpotWinTypeToStateMap[dto.WonItem.Value];
                state = dto.IsRegularWheel ? prizeState : "double_" + prizeState;
            }
            else
            {
                state = WheelBonusGameConstants.SectorWinTypeToStateMap[dto.WonItem.Type];
            }

            // The _win suffix marks the won sector; when the round goes on, the branch below sets
            // the base state back.
            builder.State.ChangeState($"item_txt_{dto.WonItem.SectorId}", state + "_win");

            // The glow state carries the same offset as the stop, for example win_-1, so each of
            // the four offsets has its own glow state.
            builder.State.WaitState("winGlow", $"win_{stopOffset}");

            // Coin prizes fire no event and change no counter here.
            switch (dto.WonItem.Type)
            {
                case "prizePoolId":
                    // The jackpot win event carries 0, and ResetJackpotsEvent is dispatched right
                    // after it.
                    builder.Event
                        .DispatchEvent("BonusGameJackpotWin", new IntEventData(0))
                        .DispatchEvent("ResetJackpotsEvent");
                    break;
                case "freeSpinsCount":
                    // When WasFreeSpins is set, only the value text is replaced and the
                    // fs_indicator anim state is not played; otherwise InitFsCounter writes the
                    // value and plays the anim state, but only for a count above zero.
                    if (dto.WasFreeSpins)
                    {
                        builder.Text.ChangeText("fs_indicator/free_spins_panel_value", 
                            _formatter.Format(dto.FreeSpinsCount));
                    }
                    else
                    {
                        InitFsCounter(builder, dto.FreeSpinsCount);
                    }
                    break;
            }

            // Runs after the prize effects and adds a 500 pause only when the total is positive.
            UpdateTotalWin(builder, dto.TotalWinAmount);

            // A complete round waits 1000 and then waits for the main object to reach hide; the
            // won sector keeps its _win state.
            if (dto.State == MiniGameClickState.Complete)
            {
                builder.General.Delay(1000)
                    .State.WaitState("main", "hide");
            }
            else
            {
                // Before another spin, the won sector, the glow and the sword go back to their
                // resting states, and the spin again animation is awaited before the wheel changes
                // or restarts.
                builder.State.ChangeState($"item_txt_{dto.WonItem.SectorId}", state)
                    .ChangeState("winGlow", "default")
                    .ChangeState("sword", "idle")
                    .WaitState("spin_again", "spin_again_anim");

                // Switches only from a regular wheel to a golden one; any other pair restarts the
                // same wheel with its sectors unchanged.
                if (dto.IsRegularWheel && dto.IsNextGoldenWheel)
                {
                    ChangeWheelToGolden(builder, dto);
                }
                else
                {
                    builder.Wheel.Start("wheel").Build();

                    // The 3000 delay follows the restart, so the returned action ends 3000 after
                    // the wheel starts turning again.
                    builder
                        .State.ChangeState("sound_wheel_rotation", "play")
                        .General.Delay(3000);
                }
            }

            return builder.Build();
        }

        /// <summary>
        /// Waits for hide_transition, refills every sector with golden styling, updates the free
        /// spin counter and sets the golden background and shield, then starts the wheel and plays
        /// the golden sound until the main object reaches game_transition. All sector changes are
        /// queued before that wait.
        /// </summary>
        private void ChangeWheelToGolden(
            IAnimationBuilder builder,
            WheelBonusGameClickModel dto
            )
        {
            builder.General.Delay(1000)
                .State.WaitState("main", "hide_transition");

            for (var idx = 0; idx < dto.WheelPrizeItems.Count; idx++)
            {
                var prizeType = dto.WheelPrizeItems[idx].Type;

                SetSectorValue(dto.WheelPrizeItems, true, prizeType, builder, idx);
            }

            InitFsCounter(builder, dto.FreeSpinsCount);

            builder.State
                .ChangeState("wheel_bg", "golden_wheel", false)
                .ChangeState("wheel_shield", "golden", false);

            builder.Wheel.Start("wheel").Build();

            builder.State
                .ChangeState("sound_wheel_rotation", "play")
                .ChangeState("sound_golden_wheel", "play")
                .WaitState("main", "game_transition")
                .ChangeState("sound_golden_wheel", "default");
        }

        /// <summary>
        /// A count of zero or below leaves the indicator's text and state untouched.
        /// </summary>
        private void InitFsCounter(IAnimationBuilder builder, int freeSpinsCount)
        {
            if (freeSpinsCount > 0)
            {
                builder.Text.ChangeText("fs_indicator/free_spins_panel_value", 
                    _formatter.Format(freeSpinsCount));

                builder.State.ChangeState("fs_indicator", "anim", false);
            }
        }

        /// <summary>
        /// A positive total is written with the total win formatter and followed by a 500 pause;
        /// zero or a negative total clears the text and adds no pause.
        /// </summary>
        private void UpdateTotalWin(IAnimationBuilder builder, double totalWin)
        {
            if (totalWin > 0)
            {
                builder.Text.ChangeText("bottom_panel_txt_value", _totalWinFormatter.Format(totalWin));
                builder.General.Delay(500);
            }
            else
            {
                builder.Text.ChangeText("bottom_panel_txt_value", string.Empty);
            }
        }

        /// <summary>
        /// Sector values and free spin counts use the integer formatter with spaces; only the total
        /// win uses the DoubleDot formatter.
        /// </summary>
        private readonly NumberFormatter _formatter = new NumberFormatter(FormatterType.IntegerWithSpaces);
        private readonly NumberFormatter _totalWinFormatter = new NumberFormatter(FormatterType.DoubleDot);
    }
}
