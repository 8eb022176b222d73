/*
 * Builds the timed animation scripts for a two-team bonus game played on a 4-by-10 grid of reel
 * cells, where RED is drawn as the ruby side and BLUE as the pearl side. Start, restore and
 * click-response builds share one pipeline. It prepares the fake reel map and icon caches, records
 * attack and upgrade trigger positions, loads each spinning cell's ten holders and spins them. It
 * then reveals multiplier coins, plays attacks and upgrades, resets cell states and clears
 * per-step data. The instance keeps state across calls (sticky multiplier positions, the fake reel
 * map pointer and the resolver's caches), so a start or restore build must come before click
 * responses on the same object. When the game ends, each team's multipliers are summed and counted
 * up in a box before the finish event is published.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EventBus.Events.Data;
    using Monosyne.Actions.Interval;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BRITEVEX.RubyVsPearlSocialBonusGame.Contracts;
    using BRITEVEX.RubyVsPearlSocialBonusGame.Tooltip;
    using BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data;
    using BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data.Models;
    using BRITEVEX.TextValueFormatter.Contracts;
    using BRITEVEX.TextValueFormatter.Implementation.Container;
    using XLog;

    /// <summary>
    /// Every Build method appends to one series builder and returns the built action; each private
    /// helper opens and closes its own groups, so helper calls can only be reordered where the
    /// caller's own group nesting stays balanced.
    /// </summary>
    public class RubyVsPearlSocialBonusGameActionBuilder : IMinigameActionBuilder<RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>
    {
        /// <summary>
        /// Fake reel map: initialised by start and restore, re-selected by level on every build,
        /// and advanced once per BuildPrepareReelsAnimation through UpdateMapPointer.
        /// </summary>
        private readonly RubyVsPearlSocialBonusFakeReelsProvider _fakeReelsProvider = new RubyVsPearlSocialBonusFakeReelsProvider();
        /// <summary>
        /// Resolves icon object ids from caches prepared at the start of each build;
        /// BuildFinalizeAction hands it the step's icons and upgrade results through ClearCache.
        /// </summary>
        private readonly RubyVsPearlBonusGameIconResolver _iconResolver = new RubyVsPearlBonusGameIconResolver();
        /// <summary>
        /// Picks the character animation variant for attacks and upgrades.
        /// </summary>
        private readonly Random _random = new Random();
        /// <summary>
        /// Grid positions whose multiplier coin has already landed. BuildCoinsSymbolAnimation adds
        /// to it and nothing in this class removes entries, so they persist across steps.
        /// NeedToSpin keeps those cells still unless they are empty or a trigger.
        /// </summary>
        private readonly List<int> _stickyMultipliersPositions = new List<int>();
        /// <summary>
        /// Trigger positions of the current step's attacks and upgrades. CacheWinItems fills these
        /// and BuildFinalizeAction clears them, so they only hold data between those two calls
        /// within one build.
        /// </summary>
        private readonly List<int> _relevantAttackPositions = new List<int>();
        private readonly List<int> _relevantUpgradePositions = new List<int>();

        private static readonly Logger Log = LogManager.Default.GetLogger("RubyVsPearlSocialBonusGameActionBuilder");
        /// <summary>
        /// Per-team multiplier totals, set by FinalMultipliersAnimation and read by
        /// BuildMultiplierBoxAnimation; each is at least 1.
        /// </summary>
        private int _rubyTotalMultiplierForSpin;
        private int _pearlTotalMultiplierForSpin;

        /// <summary>
        /// Builds the first entry into the game: both characters go idle, the grid is drawn, then
        /// the first step plays. The spins counter first shows TotalSteps and drops to StepsLeft
        /// once the reels have spun.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(RubyVsPearlSocialBonusGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            Log.Debug(nameof(this.BuildStartAnimation));
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer).State
                .ChangeState("ruby_idle_animation", "idle")
                .State.ChangeState("ruby", "idle")
                .State.ChangeState("pearl_idle_animation", "idle")
                .State.ChangeState("pearl", "idle");

            // Map and caches must be ready before any icon id is looked up below, which
            // BuildInitialReels starts doing at once.
            this._fakeReelsProvider.InitReelsMap();
            this._fakeReelsProvider.UpdateCurrentFakeReelsMap(dto.Level);
            this._iconResolver.PrepareRealIconsCache(animationBuilder, dto.IconsData, dto.UpgradesInfo, dto.AttacksInfo);
            this._iconResolver.PrepareFakeIconsCache(animationBuilder, dto.IconsData, this._fakeReelsProvider);

            // Must run before BuildPrepareReelsAnimation and BuildStartStepAnimation, because
            // NeedToSpin reads the trigger lists it fills.
            this.CacheWinItems(dto.AttacksInfo, dto.UpgradesInfo);

            this.BuildInitialReels(animationBuilder, dto.IconsData);

            // This parallel group stays open, so the panel event, music, counter text and reel
            // preparation all start together. The 2000 ms delay added below keeps the group
            // running for at least two seconds before it closes.
            animationBuilder.Group
                .Parallel(ParallelType.SkipWithCoroutines)
                .Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", RubyVsPearlSocialBonusGameConstants.JackpotPanelInfo)
                .Sound.PlaySound("bg_sound")
                .Text.ChangeText(
                    "txt_spins",
                    dto.TotalSteps.ToString());

            this.BuildPrepareReelsAnimation(animationBuilder, dto.IconsData, dto.AttacksInfo, dto.UpgradesInfo);

            animationBuilder.General.Delay(2000).Group.End();

            // Spin, counter update, coins, attacks and upgrades then run in series in this order.
            // BuildCapturedPositionsAnimation flips teams inside IconsData, and the upgrade and
            // finalize steps read those changed teams.
            this.BuildStartStepAnimation(animationBuilder, dto.IconsData);

            animationBuilder.Text.ChangeText(
                "txt_spins",
                dto.StepsLeft.ToString());

            this.BuildCoinsSymbolAnimation(animationBuilder, dto.IconsData);

            this.BuildAttackAnimation(animationBuilder, dto.AttacksInfo, dto.IconsData);

            this.BuildUpgradeSymbolAnimation(animationBuilder, dto.UpgradesInfo, dto.IconsData);

            this.BuildFinalizeAction(animationBuilder, dto.IconsData, dto.UpgradesInfo);

            return animationBuilder.Build();
        }

        /// <summary>
        /// Rebuilds a game resumed mid-way with the same pipeline as BuildStartAnimation, without
        /// the two-second hold. When no steps remain it also plays the ending.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(RubyVsPearlSocialBonusGameStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer).State
                .ChangeState("ruby_idle_animation", "idle")
                .State.ChangeState("ruby", "idle")
                .State.ChangeState("pearl_idle_animation", "idle")
                .State.ChangeState("pearl", "idle");

            this._fakeReelsProvider.InitReelsMap();
            this._fakeReelsProvider.UpdateCurrentFakeReelsMap(dto.Level);
            this._iconResolver.PrepareRealIconsCache(animationBuilder, dto.IconsData, dto.UpgradesInfo, dto.AttacksInfo);
            this._iconResolver.PrepareFakeIconsCache(animationBuilder, dto.IconsData, this._fakeReelsProvider);

            this.CacheWinItems(dto.AttacksInfo, dto.UpgradesInfo);

            this.BuildInitialReels(animationBuilder, dto.IconsData);

            // Shows StepsLeft + 1 so the counter reads the count before the replayed step; e.g.
            // StepsLeft 4 shows 5 here and 4 after the spin.
            animationBuilder.Group
                .Parallel(ParallelType.SkipWithCoroutines)
                .Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", RubyVsPearlSocialBonusGameConstants.JackpotPanelInfo)
                .Sound.PlaySound("bg_sound")
                .Text.ChangeText(
                    "txt_spins",
                    (dto.StepsLeft + 1).ToString());

            this.BuildPrepareReelsAnimation(animationBuilder, dto.IconsData, dto.AttacksInfo, dto.UpgradesInfo);

            // Closes the preparation group without the 2000 ms delay that BuildStartAnimation
            // adds.
            animationBuilder.Group.End();

            this.BuildStartStepAnimation(animationBuilder, dto.IconsData);

            animationBuilder.Text.ChangeText(
                "txt_spins",
                dto.StepsLeft.ToString());

            this.BuildCoinsSymbolAnimation(animationBuilder, dto.IconsData);

            this.BuildAttackAnimation(animationBuilder, dto.AttacksInfo, dto.IconsData);

            this.BuildUpgradeSymbolAnimation(animationBuilder, dto.UpgradesInfo, dto.IconsData);

            this.BuildFinalizeAction(animationBuilder, dto.IconsData, dto.UpgradesInfo);

            // StepsLeft of 0 or less means the replayed step was the last. The ending waits for
            // the final tooltip, counts each team's multipliers, then after 3000 ms publishes the
            // finish event, removes the jackpot panel info and stops the music.
            if (dto.StepsLeft < 1)
            {
                animationBuilder.State.WaitState("tooltip", "txt3");
                this.FinalMultipliersAnimation(animationBuilder, dto.IconsData, dto.UpgradesInfo, dto.IsPearlTeam);
                animationBuilder.Group.Series()
                    .General.Delay(3000)
                    .Event.SerializeAndPublishEvent("SocialBonusFinish", new SocialBonusFinishData { SocialBonusId = string.Empty })
                    .Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo", new[] { "DisposeRubyVsPearlJackpotPanel" })
                    .Sound.StopSound("bg_sound")
                    .Group.End();
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Nothing is animated at the moment of the click itself: the zero-length action completes
        /// at once, and the visible step comes from BuildClickResponseAnimation.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Builds one step after the server answer. InitReelsMap is not called here, so this relies
        /// on the fake reel map, icon caches and sticky positions left by an earlier start or
        /// restore build on this instance.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(RubyVsPearlSocialBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            this._fakeReelsProvider.UpdateCurrentFakeReelsMap(dto.Level);
            this._iconResolver.PrepareRealIconsCache(animationBuilder, dto.IconsData, dto.UpgradesInfo, dto.AttacksInfo);
            this._iconResolver.PrepareFakeIconsCache(animationBuilder, dto.IconsData, this._fakeReelsProvider);

            this.CacheWinItems(dto.AttacksInfo, dto.UpgradesInfo);

            this.BuildPrepareReelsAnimation(animationBuilder, dto.IconsData, dto.AttacksInfo, dto.UpgradesInfo);

            this.BuildStartStepAnimation(animationBuilder, dto.IconsData);

            // Without a retrigger, the counter drops right after the spin. With one, it is updated
            // only after the retrigger popup below, so the popup plays before the new count
            // appears.
            if (dto.ExtraSpins == 0)
            {
                animationBuilder.Text.ChangeText(
                    "txt_spins",
                    dto.StepsLeft.ToString());
            }

            this.BuildCoinsSymbolAnimation(animationBuilder, dto.IconsData);

            this.BuildAttackAnimation(animationBuilder, dto.AttacksInfo, dto.IconsData);

            this.BuildUpgradeSymbolAnimation(animationBuilder, dto.UpgradesInfo, dto.IconsData);

            this.BuildFinalizeAction(animationBuilder, dto.IconsData, dto.UpgradesInfo);

            if (dto.ExtraSpins > 0)
            {
                BuildRetriggerAnimation(animationBuilder, dto);
                animationBuilder.Text.ChangeText(
                    "txt_spins",
                    dto.StepsLeft.ToString());
            }

            // The cease-fire popup is waited on after the step's effects and any retrigger, and
            // before any tooltip.
            if (dto.CeaseFire)
            {
                BuildCeaseFireAnimation(animationBuilder);
            }

            // Level tooltip; levels other than 0 and 1 show none. Tooltips are waited on one after
            // another, so the level, last-spin and final tooltips can all play in one step.
            switch (dto.Level)
            {
                case 0:
                    animationBuilder.State.WaitState("tooltip", "txt2");
                    break;
                case 1:
                    animationBuilder.State.WaitState("tooltip", "txt1");
                    break;
            }

            // Exactly one step left: the last-spin tooltip follows.
            if (dto.StepsLeft == 1)
            {
                animationBuilder.State.WaitState("tooltip", "txt0");
            }

            // Same ending as in BuildRestoreAnimation, but the finish event carries this round's
            // SocialBonusGuid.
            if (dto.State == MiniGameClickState.Finished)
            {
                animationBuilder.State.WaitState("tooltip", "txt3");
                this.FinalMultipliersAnimation(animationBuilder, dto.IconsData, dto.UpgradesInfo, dto.IsPearlTeam);
                animationBuilder.Group.Series()
                    .General.Delay(3000)
                    .Event.SerializeAndPublishEvent("SocialBonusFinish", new SocialBonusFinishData { SocialBonusId = dto.SocialBonusGuid })
                    .Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo", new[] { "DisposeRubyVsPearlJackpotPanel" })
                    .Sound.StopSound("bg_sound")
                    .Group.End();
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Records every attack and upgrade trigger position for NeedToSpin. It appends without
        /// clearing, so BuildFinalizeAction must run before the next call or triggers would pile up
        /// across steps.
        /// </summary>
        private void CacheWinItems(AttackInfo[] attacksInfo, UpgradeInfo[] upgrades)
        {
            foreach (AttackInfo attackInfo in attacksInfo)
            {
                this._relevantAttackPositions.Add(attackInfo.trigger);
            }

            foreach (UpgradeInfo upgradeInfo in upgrades)
            {
                this._relevantUpgradePositions.Add(upgradeInfo.trigger);
            }
        }

        /// <summary>
        /// Draws the grid before any spin. Indices 0..39 are walked ten per row, and each cell gets
        /// its team colour state and its plain icon in holder_0. iconsData must hold an item for
        /// every index, or First throws.
        /// </summary>
        private void BuildInitialReels(IAnimationBuilder animationBuilder, ItemDto[] iconsData)
        {
            animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines);
            int iconIndex = 0;
            for (int yIndex = 0; yIndex < 4; yIndex++)
            {
                for (int xIndex = 0; xIndex < 10; xIndex++)
                {
                    var currentIconData = iconsData.First(x => x.position == iconIndex);
                    // Any team other than RED is drawn as blue.
                    var teamStateName = currentIconData.team == RubyVsPearlSocialBonusTeamType.RED.ToString() ? "red" : "blue";
                    var position = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(iconIndex);
                    var renderTargetPath = $"row_{position.Item1}/pos_{position.Item2}/holder_0";
                    var iconId = this._iconResolver.GetIconObjectId(
                        animationBuilder,
                        currentIconData.team,
                        currentIconData.type,
                        currentIconData.value,
                        false);

                    animationBuilder.State.ChangeState($"reel_{currentIconData.position}", teamStateName)
                        .RenderTarget.SetRenderTarget(
                            renderTargetPath,
                            iconId);

                    iconIndex++;
                }
            }

            animationBuilder.Group.End();
        }

        /// <summary>
        /// Computes and shows each team's final multiplier total. Upgrade results are written back
        /// into iconsData first, so an upgraded coin counts at its new value. Teams already reflect
        /// captures made earlier in the same build by BuildCapturedPositionsAnimation.
        /// </summary>
        private void FinalMultipliersAnimation(IAnimationBuilder animationBuilder, ItemDto[] iconsData, UpgradeInfo[] upgradesInfo, bool isPearlTeam)
        {
            foreach (var upgradeInfo in upgradesInfo)
            {
                // When several upgrades target the same position, the last one in upgradesInfo
                // sets the value.
                foreach (var upgradeInfoTarget in upgradeInfo.targets)
                {
                    var targetIcon = iconsData.First(x => x.position == upgradeInfoTarget.position);
                    targetIcon.value = upgradeInfoTarget.multiplier;
                }
            }

            // Keyed by position, so duplicate positions in iconsData would make Add throw.
            var rubyMultipliers = new Dictionary<int, int>();
            foreach (var target in iconsData.Where(x => x.team == RubyVsPearlSocialBonusTeamType.RED.ToString() && x.type == RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString()))
            {
                rubyMultipliers.Add(target.position, target.value);
            }

            var pearlMultipliers = new Dictionary<int, int>();
            foreach (var target in iconsData.Where(x => x.team == RubyVsPearlSocialBonusTeamType.BLUE.ToString() && x.type == RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString()))
            {
                pearlMultipliers.Add(target.position, target.value);
            }

            this._rubyTotalMultiplierForSpin = rubyMultipliers.Values.Sum();
            this._pearlTotalMultiplierForSpin = pearlMultipliers.Values.Sum();
            // A team with no multiplier coins gets 1, not 0; e.g. red coins of 2 and 3 give 5, and
            // no red coins give 1.
            this._rubyTotalMultiplierForSpin = this._rubyTotalMultiplierForSpin == 0 ? 1 : this._rubyTotalMultiplierForSpin;
            this._pearlTotalMultiplierForSpin = this._pearlTotalMultiplierForSpin == 0 ? 1 : this._pearlTotalMultiplierForSpin;

            // Both boxes appear together; red is then counted fully before blue starts.
            animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines)
                .State.ChangeState("multiplier_box_blue", "show")
                .State.ChangeState("multiplier_box_red", "show")
                .Group.End();

            this.BuildMultiplierBoxAnimation(animationBuilder, rubyMultipliers, RubyVsPearlSocialBonusTeamType.RED.ToString());
            this.BuildMultiplierBoxAnimation(animationBuilder, pearlMultipliers, RubyVsPearlSocialBonusTeamType.BLUE.ToString());

            // When isPearlTeam is true the blue box plays hide and the red one hide_0; otherwise
            // the two are swapped. The dialogue sound plays either way.
            if (isPearlTeam)
            {
                animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines)
                    .State.ChangeState("multiplier_box_blue", "hide")
                    .State.ChangeState("multiplier_box_red", "hide_0")
                    .Sound.PlaySound("multiplier_dialogue_sound")
                    .Group.End();
            }
            else
            {
                animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines)
                    .State.ChangeState("multiplier_box_blue", "hide_0")
                    .State.ChangeState("multiplier_box_red", "hide")
                    .Sound.PlaySound("multiplier_dialogue_sound")
                    .Group.End();
            }
        }

        /// <summary>
        /// Plays one team's counting box. Each multiplier coin is lifted from its grid cell onto a
        /// pin target. A count-up from 0 to the team total then runs alongside one coin flight per
        /// coin towards the team pin, and finally the coins go back onto the grid.
        /// </summary>
        private void BuildMultiplierBoxAnimation(IAnimationBuilder animationBuilder, Dictionary<int, int> multipliersForPositions, string team)
        {
            RangeFormatContainer count_formatter = new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.SimpleAfterMultiplierRangeFormatContainer);

            var multiplierBoxName = team == RubyVsPearlSocialBonusTeamType.RED.ToString() ? "multiplier_box_red" : "multiplier_box_blue";
            var multiplierBoxTextField = team == RubyVsPearlSocialBonusTeamType.RED.ToString() ? "txt_multiplier_red" : "txt_multiplier_blue";
            // Reads the total assigned by FinalMultipliersAnimation, so that method must set it
            // before this call.
            var multiplierForSpin = team == RubyVsPearlSocialBonusTeamType.RED.ToString() ? this._rubyTotalMultiplierForSpin : this._pearlTotalMultiplierForSpin;
            var teamName = team == RubyVsPearlSocialBonusTeamType.RED.ToString() ? "red" : "blue";
            var flyCoinName = $"fly_{teamName}";
            var pinName = team == RubyVsPearlSocialBonusTeamType.RED.ToString() ? "pin_red" : "pin_blue";

            animationBuilder.State.ChangeState(multiplierBoxName, "counting");

            // The true-flag icon goes onto pin_reel and holder_0 is emptied, so the coin is shown
            // on its pin target during counting.
            foreach (var keyValuePair in multipliersForPositions)
            {
                var position = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(keyValuePair.Key);
                var iconId = this._iconResolver.GetIconObjectId(animationBuilder, team, RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString(), keyValuePair.Value, true);
                animationBuilder.RenderTarget.SetRenderTarget($"pin_reel{keyValuePair.Key}", iconId)
                    .RenderTarget.RemoveRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_0");
            }

            // Every cached animated coin of this team is switched to anim; the caches come from
            // the resolver's preparation earlier in the build.
            var coinValueDictionary = team == RubyVsPearlSocialBonusTeamType.RED.ToString()
                    ? this._iconResolver.RubyAnimCoinsValuesToIconsCacheMap
                    : this._iconResolver.PearlAnimCoinsValuesToIconsCacheMap;

            foreach (var keyValuePair in coinValueDictionary)
            {
                animationBuilder.State.ChangeState(keyValuePair.Value, "anim");
            }

            // Count-up length is 400 ms per coin; e.g. 3 coins count from 0 to the total in 1200
            // ms while the flights run alongside.
            var duration = multipliersForPositions.Count * 400;
            animationBuilder
                .General.Delay(1000)
                .Group.Parallel(ParallelType.SkipWithCoroutines)
                    .Text.AnimateTextProgress(
                        multiplierBoxTextField,
                        0,
                        multiplierForSpin,
                        duration,
                        count_formatter)
                .Group.Series();

            // Each coin gets its own series inside the outer series, so flights run one after
            // another. The fly coin jumps to the coin's pin_reel instantly, then flies 300 ms to
            // the team pin.
            foreach (var keyValuePair in multipliersForPositions)
            {
                animationBuilder.Group.Series()
                    .Sound.PlaySound("coins_collection_sound")
                    .Move.MoveToObjectWithDuration(flyCoinName, $"pin_reel{keyValuePair.Key}", 0)
                    .State.ChangeState(flyCoinName, "fly")
                    .Move.MoveToObjectWithDuration(flyCoinName, pinName, 300)
                    .State.ChangeState(flyCoinName, "default")
                    .Sound.StopSound("coins_collection_sound")
                    .Group.End();
            }

            // Closes only the inner series. The swaps below still join the parallel group opened
            // above, which the End on the last line closes before the box turns static.
            animationBuilder.Group.End();

            // Returns each coin from its pin target to holder_0 using the grid variant of the
            // icon.
            foreach (var keyValuePair in multipliersForPositions)
            {
                var position = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(keyValuePair.Key);
                var iconId = this._iconResolver.GetIconObjectId(animationBuilder, team, RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString(), keyValuePair.Value, false);
                animationBuilder
                    .RenderTarget.RemoveRenderTarget($"pin_reel{keyValuePair.Key}")
                    .RenderTarget.SetRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_0", iconId);
            }

            animationBuilder.Group.End().State.ChangeState(multiplierBoxName, "static");
        }

        /// <summary>
        /// Blocks the series until the cease-fire popup finishes its show state.
        /// </summary>
        private static void BuildCeaseFireAnimation(IAnimationBuilder animationBuilder)
        {
            animationBuilder.State.WaitState("ceasefire_popup", "show");
        }

        /// <summary>
        /// Shows the retrigger popup with the extra spin count. The label is singular only for
        /// exactly one; e.g. 1 gives spin and 3 gives spins.
        /// </summary>
        private static void BuildRetriggerAnimation(IAnimationBuilder animationBuilder, RubyVsPearlSocialBonusGameClickModel dto)
        {
            animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines)
                .State.ChangeState("txt_spin", dto.ExtraSpins == 1 ? "spin" : "spins")
                .Text.ChangeText("txt_freeSpins", dto.ExtraSpins.ToString())
                .State.WaitState("retrigger_popup", "show")
                .Group.End();
        }

        /// <summary>
        /// Spins every cell that NeedToSpin selects, each after its column's delay from
        /// SpinStartDelayByReelMap, which needs at least 10 entries. The 1700 ms delay sits in the
        /// same parallel group, so the group lasts at least that long before the stop sound plays.
        /// </summary>
        private void BuildStartStepAnimation(IAnimationBuilder animationBuilder, ItemDto[] currentItems)
        {
            const string movingAnimationStateName = "anim";
            const int defaultAnimationDurationMilliseconds = 1700;

            animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines)
                .Sound.PlaySound("reel_spin_sound");
            // Cells are visited column by column here; inside the parallel group the visiting
            // order sets no timing, only the per-column delay does.
            for (int xIndex = 0; xIndex < 10; xIndex++)
            {
                for (int yIndex = 0; yIndex < 4; yIndex++)
                {
                    var currentIcon = currentItems.First(x => x.position == RubyVsPearlSocialBonusUtils.ConvertToIndexFromPosition(xIndex, yIndex));
                    if (this.NeedToSpin(currentIcon))
                    {
                        animationBuilder.Group.Series().General.Delay(RubyVsPearlSocialBonusGameConstants.SpinStartDelayByReelMap[xIndex])
                            .State.ChangeState($"row_{yIndex}/pos_{xIndex}", movingAnimationStateName)
                            .Group.End();
                    }
                }
            }

            animationBuilder.General.Delay(defaultAnimationDurationMilliseconds).Group.End().Sound.PlaySound("reel_stop_sound");
        }

        /// <summary>
        /// A cell stays still only when it holds a sticky multiplier and is neither empty nor an
        /// attack or upgrade trigger. E.g. a coin that landed on position 12 in an earlier step
        /// does not spin, unless 12 triggers an upgrade now. Every cell spins before any coin has
        /// landed.
        /// </summary>
        private bool NeedToSpin(ItemDto actualIcon)
        {
            return actualIcon.type == RubyVsPearlSocialBonusIconsEnum.EMPTY.ToString() ||
                   this._relevantAttackPositions.Contains(actualIcon.position) ||
                   !this._stickyMultipliersPositions.Contains(actualIcon.position) ||
                   this._relevantUpgradePositions.Contains(actualIcon.position);
        }

        /// <summary>
        /// Loads all ten holders of each spinning cell with the strip shown while it spins; cells
        /// that stay still are skipped. ResolveIconIdWithFake gets four inputs: the holder index,
        /// the current item, the item the cell should end on, and the fake-map icon for that holder
        /// and cell.
        /// </summary>
        private void BuildPrepareReelsAnimation(IAnimationBuilder animationBuilder, ItemDto[] currentItems, AttackInfo[] attacksInfo, UpgradeInfo[] upgradesInfo)
        {
            animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines);
            int iconIndex = 0;
            for (int yIndex = 0; yIndex < 4; yIndex++)
            {
                for (int xIndex = 0; xIndex < 10; xIndex++)
                {
                    var currentPositionData = currentItems.First(x => x.position == iconIndex);

                    // A still cell keeps its icon, but iconIndex must still advance so later cells
                    // stay matched to their data.
                    if (!this.NeedToSpin(currentPositionData))
                    {
                        iconIndex++;
                        continue;
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        var position = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(currentPositionData.position);
                        var renderTargetPath = $"row_{position.Item1}/pos_{position.Item2}/holder_{i}";
                        // The end item comes from ResolveFinalItem, so a trigger cell lands on its
                        // attack or upgrade symbol instead of its stored type.
                        var iconId = this._iconResolver.ResolveIconIdWithFake(
                            animationBuilder,
                            i,
                            currentPositionData,
                            ResolveFinalItem(
                                currentPositionData,
                                attacksInfo.FirstOrDefault(x => x.trigger == currentPositionData.position),
                                upgradesInfo.FirstOrDefault(x => x.trigger == currentPositionData.position)),
                            this._fakeReelsProvider.GetIconIdFromMappingByReelPosition(i, iconIndex));
                        animationBuilder.RenderTarget.SetRenderTarget(renderTargetPath, iconId);
                    }

                    iconIndex++;
                }
            }

            animationBuilder.Group.End();
            // Advances the fake map only after the whole grid is loaded, so the next prepare reads
            // from the next map position.
            this._fakeReelsProvider.UpdateMapPointer();
        }

        /// <summary>
        /// Builds the symbol a cell lands on without changing the input. An upgrade trigger becomes
        /// UPGRADE and keeps its value. An attack with targets overrides that: exactly 6 targets
        /// give MEGAATTACK, otherwise ATTACK, with the target count as the value; e.g. 4 targets
        /// give ATTACK with value 4. A missing attack or null targets leaves type and value as they
        /// were.
        /// </summary>
        private static ItemDto ResolveFinalItem(ItemDto currentPositionData, AttackInfo attackInfo, UpgradeInfo upgradeInfo)
        {
            var type = currentPositionData.type;
            var value = currentPositionData.value;

            if (upgradeInfo != null)
            {
                type = RubyVsPearlSocialBonusIconsEnum.UPGRADE.ToString();
            }

            if (attackInfo?.targets != null && attackInfo.targets.Length == 6)
            {
                type = RubyVsPearlSocialBonusIconsEnum.MEGAATTACK.ToString();
                value = attackInfo.targets.Length;
            }
            else if (attackInfo?.targets != null)
            {
                type = RubyVsPearlSocialBonusIconsEnum.ATTACK.ToString();
                value = attackInfo.targets.Length;
            }

            return new ItemDto()
            {
                position = currentPositionData.position,
                team = currentPositionData.team,
                type = type,
                value = value,
            };
        }

        /// <summary>
        /// Plays each upgrade in turn. The team character reacts, and the trigger cell shows its
        /// upgrade symbol on a pin target before turning empty. All targets of that upgrade then
        /// twinkle in parallel before their cells show the new multiplier.
        /// </summary>
        private void BuildUpgradeSymbolAnimation(IAnimationBuilder animationBuilder, UpgradeInfo[] upgrades, ItemDto[] allItems)
        {
            foreach (var upgradeItem in upgrades)
            {
                var upgradeIcon = allItems.First(x => x.position == upgradeItem.trigger);
                // Next(3) gives 0 to 2, choosing among upgrade0..upgrade2 for both the bubbles and
                // the character.
                var randomAnimationName = $"upgrade{this._random.Next(3)}";

                string commonIconName;
                string commonIconAnimationName;
                string bubbleName;
                if (upgradeIcon.team == RubyVsPearlSocialBonusTeamType.RED.ToString())
                {
                    commonIconName = "ruby_idle_animation";
                    commonIconAnimationName = "ruby";
                    bubbleName = "bubbles_ruby";
                }
                else
                {
                    commonIconName = "pearl_idle_animation";
                    commonIconAnimationName = "pearl";
                    bubbleName = "bubbles_pearl";
                }

                var position = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(upgradeItem.trigger);
                // The upgrade symbol is looked up with the number of targets as its value.
                var anticipationId = this._iconResolver.GetIconObjectId(animationBuilder, upgradeIcon.team, upgradeIcon.type, upgradeItem.targets.Length, true);

                // Waits until the character is in its idle state, then switches it to default and
                // plays the chosen reaction. After 800 ms the trigger cell shows the team's empty
                // icon in holders 0 and 9.
                animationBuilder
                    .State.WaitActiveState(commonIconName, "idle", true)
                    .State.ChangeState(commonIconName, "default")
                    .State.ChangeState(bubbleName, randomAnimationName)
                    .State.WaitState(commonIconAnimationName, randomAnimationName)
                    .RenderTarget.SetRenderTarget($"pin_reel{upgradeItem.trigger}", anticipationId)
                    .RenderTarget.RemoveRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_0")
                    .State.ChangeState("upgrade_anim", "anim")
                    .Sound.PlaySound("coins_upgrade_sound")
                    .General.Delay(800)
                    .RenderTarget.SetRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_0", this._iconResolver.ResolveEmptyIconByTeam(upgradeIcon.team))
                    .RenderTarget.SetRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_9", this._iconResolver.ResolveEmptyIconByTeam(upgradeIcon.team))
                    .RenderTarget.RemoveRenderTarget($"pin_reel{upgradeIcon.position}");

                // Targets of one upgrade animate together. Each target's series pins the coin with
                // its new multiplier, twinkles for 950 ms, then writes the grid icon into holders
                // 0 and 9.
                animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines);

                foreach (var upgradeTarget in upgradeItem.targets)
                {
                    var targetIcon = allItems.First(x => x.position == upgradeTarget.position);
                    var flyingIconPosition = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(upgradeTarget.position);
                    var pinCoinIdTarget = this._iconResolver.GetIconObjectId(animationBuilder, targetIcon.team, targetIcon.type, upgradeTarget.multiplier, true);

                    animationBuilder.Group.Series()
                        .RenderTarget.SetRenderTarget($"pin_reel{upgradeTarget.position}", pinCoinIdTarget)
                        .RenderTarget.RemoveRenderTarget($"row_{flyingIconPosition.Item1}/pos_{flyingIconPosition.Item2}/holder_0")
                        .Sound.PlaySound("coins_upgrade_sound_twink")
                        .State.ChangeState(pinCoinIdTarget, "twink")
                        .General.Delay(950)
                        .RenderTarget.SetRenderTarget($"row_{flyingIconPosition.Item1}/pos_{flyingIconPosition.Item2}/holder_0", this._iconResolver.GetIconObjectId(animationBuilder, targetIcon.team, targetIcon.type, upgradeTarget.multiplier, false))
                        .RenderTarget.SetRenderTarget($"row_{flyingIconPosition.Item1}/pos_{flyingIconPosition.Item2}/holder_9", this._iconResolver.GetIconObjectId(animationBuilder, targetIcon.team, targetIcon.type, upgradeTarget.multiplier, false))
                        .RenderTarget.RemoveRenderTarget($"pin_reel{upgradeTarget.position}")
                        .Group.End();
                }

                animationBuilder.Group.End();
            }
        }

        /// <summary>
        /// Plays attacks one at a time inside a series. Each trigger reacts like an upgrade, then
        /// its captured positions change team.
        /// </summary>
        private void BuildAttackAnimation(IAnimationBuilder animationBuilder, AttackInfo[] attacks, ItemDto[] allIconsData)
        {
            animationBuilder.Group.Series();
            foreach (var attackInfo in attacks)
            {
                // Attacks without targets are skipped here, even though CacheWinItems recorded
                // them as triggers.
                if (attackInfo?.targets == null)
                {
                    continue;
                }

                var triggerIconPosition = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(attackInfo.trigger);
                var triggerIcon = allIconsData.First(x => x.position == attackInfo.trigger);
                var anticipationId = this._iconResolver.GetIconObjectId(animationBuilder, triggerIcon.team, triggerIcon.type, triggerIcon.value, true);
                // Exactly 6 targets counts as a mega attack, matching ResolveFinalItem.
                var soundName = attackInfo.targets.Length == 6 ? "symbol_stop_mega_attack_sound" : "symbol_stop_attack_sound";
                // Next(6) picks one of attack0..attack5.
                var randomAnimationName = $"attack{this._random.Next(6)}";

                string commonIconName;
                string commonIconAnimationName;
                string bubbleName;
                if (triggerIcon.team == RubyVsPearlSocialBonusTeamType.RED.ToString())
                {
                    commonIconName = "ruby_idle_animation";
                    commonIconAnimationName = "ruby";
                    bubbleName = "bubbles_ruby";
                }
                else
                {
                    commonIconName = "pearl_idle_animation";
                    commonIconAnimationName = "pearl";
                    bubbleName = "bubbles_pearl";
                }

                // After the character reaction, the trigger symbol plays on its pin target for 800
                // ms. The cell then shows the trigger team's empty icon in holders 0 and 9.
                animationBuilder.State.WaitActiveState(commonIconName, "idle", true)
                    .State.ChangeState(commonIconName, "default")
                    .State.ChangeState(bubbleName, randomAnimationName)
                    .State.WaitState(commonIconAnimationName, randomAnimationName)
                    .RenderTarget.SetRenderTarget($"pin_reel{attackInfo.trigger}", anticipationId)
                    .RenderTarget.RemoveRenderTarget($"row_{triggerIconPosition.Item1}/pos_{triggerIconPosition.Item2}/holder_0")
                    .Sound.PlaySound(soundName)
                    .State.ChangeState(anticipationId, "anim")
                    .General.Delay(800)
                    .RenderTarget.SetRenderTarget($"row_{triggerIconPosition.Item1}/pos_{triggerIconPosition.Item2}/holder_0", this._iconResolver.ResolveEmptyIconByTeam(triggerIcon.team))
                    .RenderTarget.SetRenderTarget($"row_{triggerIconPosition.Item1}/pos_{triggerIconPosition.Item2}/holder_9", this._iconResolver.ResolveEmptyIconByTeam(triggerIcon.team))
                    .RenderTarget.RemoveRenderTarget($"pin_reel{triggerIcon.position}");
                // Captures play right after their own trigger and before the next attack starts.
                this.BuildCapturedPositionsAnimation(animationBuilder, attackInfo, allIconsData);
            }

            animationBuilder.Group.End();
        }

        /// <summary>
        /// Reveals multiplier coins after the spin in three parallel phases. Newly landed coins are
        /// pinned and marked sticky, every cached animated coin plays, and every multiplier is then
        /// put back into holders 0 and 9. Returns early when the grid has no multiplier.
        /// </summary>
        private void BuildCoinsSymbolAnimation(IAnimationBuilder animationBuilder, ItemDto[] currentItems)
        {
            if (currentItems.All(x => x.type != RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString()))
            {
                return;
            }

            animationBuilder.Group.Parallel(ParallelType.SkipWithCoroutines);
            // Only coins not yet sticky are pinned, so each coin is pinned once per instance.
            // Adding it to the sticky list here stops its cell spinning on later steps.
            foreach (var multiplierIcon in currentItems.Where(x => x.type == RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString() && !this._stickyMultipliersPositions.Contains(x.position)))
            {
                this._stickyMultipliersPositions.Add(multiplierIcon.position);
                var coinPosition = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(multiplierIcon.position);
                var triggerIdleCoinId = this._iconResolver.GetIconObjectId(animationBuilder, multiplierIcon.team, multiplierIcon.type, multiplierIcon.value, true);
                animationBuilder.RenderTarget.SetRenderTarget(
                $"pin_reel{multiplierIcon.position}",
                triggerIdleCoinId)
                .RenderTarget.RemoveRenderTarget($"row_{coinPosition.Item1}/pos_{coinPosition.Item2}/holder_0");
            }

            animationBuilder.Group.End()
                .Group.Parallel(ParallelType.SkipWithCoroutines);
            // Ruby coins start together with the coin sound.
            foreach (var animIcon in this._iconResolver.RubyAnimCoinsValuesToIconsCacheMap)
            {
                animationBuilder.Sound.PlaySound("symbol_stop_coins_sound")
                    .State.ChangeState(animIcon.Value, "anim");
            }

            // The 900 ms delays run side by side in the parallel group, so any cached pearl coin
            // holds this phase for about 900 ms; the delays do not add up.
            foreach (var animIcon in this._iconResolver.PearlAnimCoinsValuesToIconsCacheMap)
            {
                animationBuilder.State.ChangeState(animIcon.Value, "anim")
                    .General.Delay(900);
            }

            animationBuilder.Group.End()
                .Group.Parallel(ParallelType.SkipWithCoroutines);
            // All multipliers, old and new, get their grid icon in holders 0 and 9, and their pin
            // targets are removed.
            foreach (var triggerIcon in currentItems.Where(x => x.type == RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString()))
            {
                var position = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(triggerIcon.position);
                var iconId = this._iconResolver.GetIconObjectId(animationBuilder, triggerIcon.team, triggerIcon.type, triggerIcon.value, false);
                animationBuilder.RenderTarget.SetRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_0", iconId)
                .RenderTarget.RemoveRenderTarget($"pin_reel{triggerIcon.position}")
                .RenderTarget.SetRenderTarget($"row_{position.Item1}/pos_{position.Item2}/holder_9", iconId);
            }

            animationBuilder.Group.End();
        }

        /// <summary>
        /// Ends a step. Every one of the 40 cells returns to its default state, the upgraded coins
        /// are gathered and passed with the icons to the resolver's ClearCache, and the trigger
        /// lists are emptied for the next build.
        /// </summary>
        private void BuildFinalizeAction(IAnimationBuilder animationBuilder, ItemDto[] icons, UpgradeInfo[] dtoUpgradesInfo)
        {
            int xIndex;
            int yIndex;
            for (yIndex = 0; yIndex < 4; yIndex++)
            {
                for (xIndex = 0; xIndex < 10; xIndex++)
                {
                    animationBuilder.State.ChangeState($"row_{yIndex}/pos_{xIndex}", "default");
                }
            }

            // Maps each position to the grid icon id of its upgraded multiplier, using the
            // trigger's team. When one position is upgraded more than once, the last entry wins.
            var upgradesSpecificPositionsAndIdsCache = new Dictionary<int, string>();
            foreach (var upgradeInfo in dtoUpgradesInfo)
            {
                foreach (var upgrade in upgradeInfo.targets)
                {
                    var iconTeam = icons.First(x => x.position == upgradeInfo.trigger).team;
                    var iconId = this._iconResolver.GetIconObjectId(animationBuilder, iconTeam, RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString(), upgrade.multiplier, false);
                    if (!upgradesSpecificPositionsAndIdsCache.ContainsKey(upgrade.position))
                    {
                        upgradesSpecificPositionsAndIdsCache.Add(upgrade.position, iconId);
                    }
                    else
                    {
                        upgradesSpecificPositionsAndIdsCache[upgrade.position] = iconId;
                    }
                }
            }

            this._iconResolver.ClearCache(icons, upgradesSpecificPositionsAndIdsCache);
            this._relevantAttackPositions.Clear();
            this._relevantUpgradePositions.Clear();
        }

        /// <summary>
        /// Flips the team of every target position in allItems, so later steps see the new owner.
        /// It then plays a bomb marker for the new team and repaints the cell. Multiplier coins
        /// keep their type and value but are redrawn in the new team's colours; other cells become
        /// the new team's empty icon.
        /// </summary>
        private void BuildCapturedPositionsAnimation(IAnimationBuilder animationBuilder, AttackInfo currentAttackSymbol, ItemDto[] allItems)
        {
            foreach (int capturedPosition in currentAttackSymbol.targets)
            {
                var capturedIcon = allItems.First(x => x.position == capturedPosition);
                capturedIcon.team = capturedIcon.team == RubyVsPearlSocialBonusTeamType.RED.ToString()
                    ? RubyVsPearlSocialBonusTeamType.BLUE.ToString()
                    : RubyVsPearlSocialBonusTeamType.RED.ToString();
                var capturedIconPosition = RubyVsPearlSocialBonusUtils.ConvertToPositionFromIndex(capturedIcon.position);
                var isCapturedIsMultiplier = capturedIcon.type == RubyVsPearlSocialBonusIconsEnum.MULTIPLIER.ToString();
                string teamStateName;
                string locatorName;
                // The team was already flipped, so names follow the new owner; e.g. a cell taken
                // by RED shows bomb_rubys_icon_{position}.
                if (capturedIcon.team == RubyVsPearlSocialBonusTeamType.RED.ToString())
                {
                    teamStateName = "red";
                    locatorName = $"bomb_rubys_icon_{capturedIcon.position}";
                }
                else
                {
                    teamStateName = "blue";
                    locatorName = $"bomb_pearl_icon_{capturedIcon.position}";
                }

                // Each capture waits 750 ms after its bomb marker; captures follow one another
                // because the caller's series holds them.
                animationBuilder.State.ChangeState(locatorName, "show")
                    .General.Delay(750);
                // A captured coin is pinned as the new team's version, both holders are cleared,
                // then both are refilled with its grid icon at the same value.
                if (isCapturedIsMultiplier)
                {
                    var triggerCoinId = this._iconResolver.GetIconObjectId(animationBuilder, capturedIcon.team, capturedIcon.type, capturedIcon.value, true);
                    animationBuilder.State.ChangeState($"reel_{capturedIcon.position}", teamStateName)
                        .RenderTarget.SetRenderTarget(
                            $"pin_reel{capturedIcon.position}",
                            triggerCoinId)
                        .RenderTarget.RemoveRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_0")
                        .RenderTarget.RemoveRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_9")
                        .Sound.PlaySound("taking_positions_team_sound")
                        .RenderTarget.SetRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_0",
                            this._iconResolver.GetIconObjectId(animationBuilder, capturedIcon.team, capturedIcon.type, capturedIcon.value, false))
                        .RenderTarget.SetRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_9",
                            this._iconResolver.GetIconObjectId(animationBuilder, capturedIcon.team, capturedIcon.type, capturedIcon.value, false))
                        .RenderTarget.RemoveRenderTarget($"pin_reel{capturedIcon.position}");
                    continue;
                }

                // Non-coin cells use the pin variant of the new team's empty icon, whose state is
                // set back to default at the end.
                var capturedIconId = this._iconResolver.ResolveEmptyIconByTeam(capturedIcon.team, true);
                animationBuilder.RenderTarget.SetRenderTarget(
                    $"pin_reel{capturedIcon.position}",
                    capturedIconId)
                    .RenderTarget.RemoveRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_0")
                    .State.ChangeState($"reel_{capturedIcon.position}", teamStateName)
                    .Sound.PlaySound("taking_positions_team_sound")
                    .RenderTarget.SetRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_0", this._iconResolver.ResolveEmptyIconByTeam(capturedIcon.team))
                    .RenderTarget.SetRenderTarget($"row_{capturedIconPosition.Item1}/pos_{capturedIconPosition.Item2}/holder_9", this._iconResolver.ResolveEmptyIconByTeam(capturedIcon.team))
                    .RenderTarget.RemoveRenderTarget($"pin_reel{capturedIcon.position}")
                    .State.ChangeState(capturedIconId, "default");
            }
        }
    }
}
