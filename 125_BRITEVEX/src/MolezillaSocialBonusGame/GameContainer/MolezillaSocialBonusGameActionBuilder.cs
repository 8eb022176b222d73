/*
 * Builds the Molezilla social bonus animations as trees of series and parallel groups on an
 * animation builder: one tree for each start, restore or server click response.
 * BuildStartAnimation first sets up the avatars and the eight reels held in _reels, and also the
 * level state when the player joins mid-level. The start, restore and click response builds then
 * run PlayBonusAnimations. That method spins the reels and plays the tomato, watermelon and
 * pumpkin throws, the level end and the game finish, driven by the flags in MolezillaData. The
 * reels are created only in InitAnimation, so a start or restore build must come before any click
 * response build. Each Group.Series or Group.Parallel call opens a group that a later Group.End
 * closes, so these calls must stay balanced.
 */
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Controllers;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Reels;
using System.Linq;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer {
    public class MolezillaSocialBonusGameActionBuilder : IMinigameActionBuilder<MolezillaSocialBonusGameStartModel,
        MolezillaSocialBonusGameClickModel> {
        /// <summary>
        /// Shared by the mole controller and by every reel's item provider, so all their random
        /// choices come from one sequence.
        /// </summary>
        private readonly System.Random _random;
        /// <summary>
        /// Eight reels indexed by seat, replaced with new reels on every InitAnimation and null
        /// until the first one.
        /// </summary>
        private MolezillaReel[] _reels;
        private readonly MoleController _moleController;
        private readonly EnvironmentController _environmentController;
        private InfoTooltipController _infoTooltipController;

        public MolezillaSocialBonusGameActionBuilder(System.Random random) {
            _random = random;
            _moleController = new MoleController(_random);
            _environmentController = new EnvironmentController();
            _infoTooltipController = new InfoTooltipController();
        }

        #region Bonus animation

        public AbstractIntervalAction BuildStartAnimation(MolezillaSocialBonusGameStartModel dto,
            IActionFactoryContainer actionFactoryContainer) {
            IAnimationBuilder animationBuilder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            InitAnimation(animationBuilder, dto.Data);
            PlayBonusAnimations(animationBuilder, dto.Data);

            return animationBuilder.Build();
        }

        /// <summary>
        /// Restoring replays the full start sequence, including rebuilding the reels.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(MolezillaSocialBonusGameStartModel dto,
            IActionFactoryContainer actionFactoryContainer) {
            return BuildStartAnimation(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Nothing plays between the click and the server's response, so this returns a zero-length
        /// action.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer) {
            return new EmptyIntervalAction(0.0f);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(MolezillaSocialBonusGameClickModel dto,
            IActionFactoryContainer actionFactoryContainer) {
            IAnimationBuilder animationBuilder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            PlayBonusAnimations(animationBuilder, dto.Data);

            // When the level ends, the tooltip is hidden only after all of the level's animations.
            if (dto.Data.EndLevel) {
                _infoTooltipController.Hide(animationBuilder);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// The outer series runs in this order: the optional level setup, then the mole and reel
        /// spin in parallel, then tomatoes, watermelons, the pumpkin, the level end and the finish.
        /// </summary>
        private void PlayBonusAnimations(IAnimationBuilder builder, MolezillaData data) {
            builder.Group.Series();

            if (data.StartLevel) {
                UpdateLevelAnimation(builder, data);
            }

            builder.Group.Parallel();

            // The flag is true only when this response ends the level with the mole escaping.
            _moleController.RandomMoleAnimation(builder, data.EndLevel && data.MoleState == MoleState.ESCAPED);

            SpinReels(builder, data);
            builder.Group.End();

            ReelsTomatoAnimation(builder, data);
            ReelsWatermelonAnimation(builder, data);
            PumpkinAnimation(builder, data);

            if (data.EndLevel) {
                EndLevelAnimation(builder, data);
            }

            if (data.GameOver) {
                FinishAnimation(builder, data);
            }

            builder.Group.End();
        }

        private void EndLevelAnimation(IAnimationBuilder builder, MolezillaData data) {
            // Only the three listed states add steps; any other value leaves the builder
            // unchanged.
            switch (data.MoleState) {
                case MoleState.ALIVE:
                    _moleController.MoleWon(builder);
                    break;
                case MoleState.ESCAPED:
                    _moleController.Hide(builder);
                    builder.Sound.PlaySound("mole_jumps_down_hole", false);
                    // The escape path disables the level's normal multiplier and plays the runaway
                    // win, and the DEAD path does the reverse.
                    builder.State.ChangeState($"multiplier_{data.Level}", "disable", false);
                    builder.State.ChangeState($"multiplier_run_away_{data.Level}", "win_run_away", false);
                    builder.General.Delay(3000);
                    _environmentController.EndLevel(builder, data);
                    // The popup shows the current player's multiplier for the level
                    // (MultiplierByLevel 3 gives "X3"), and the sequence waits first for its show
                    // state and then for its hide state.
                    builder.Text.ChangeText("runaway_popup", $"X{data.CurrentPlayer.MultiplierByLevel}")
                        .State.WaitState("runaway_popup", "show");
                    
                    builder.State.WaitState("runaway_popup", "hide");
                    
                    // When the game is over, FinishAnimation applies this multiplier update
                    // instead, so it is not played twice.
                    if (!data.GameOver) {
                        UpdateRealPlayersMultiplier(builder, data);
                    }
                    break;
                case MoleState.DEAD:
                    // The defeat sound starts 500 after the group begins, in parallel with the
                    // pumpkin hit on the mole.
                    builder.Group.Parallel().Group.Series().General.Delay(500)
                        .Sound.PlaySound("mole_defeated_falls", false).Group.End();
                    _moleController.PumpkinHit(builder, data);
                    builder.Group.End();
                    builder.State.ChangeState($"multiplier_run_away_{data.Level}", "disable", false);
                    builder.State.ChangeState($"multiplier_{data.Level}", "win", false);
                    builder.General.Delay(3000);
                    _environmentController.EndLevel(builder, data);
                    builder.Text.ChangeText("knockout_popup", $"X{data.CurrentPlayer.MultiplierByLevel}")
                        .State.WaitState("knockout_popup", "show");
                    // The mole is removed while the knockout popup is showing, before the sequence
                    // waits for the popup to hide.
                    _moleController.RemoveMole(builder);
                    builder.State.WaitState("knockout_popup", "hide");

                    if (!data.GameOver) {
                        UpdateRealPlayersMultiplier(builder, data);
                    }
                    break;
            }
        }

        /// <summary>
        /// Every player is passed, but UpdatePlayerMultiplier changes only real players whose new
        /// value is above 1. With isRestoring the diff is 0, so the stored MultiplierFrom is shown
        /// without the gain.
        /// </summary>
        private static void UpdateRealPlayersMultiplier(IAnimationBuilder builder, MolezillaData data, bool isRestoring = false) {
            builder.Group.Parallel();

            data.Players.Each(
                p => {
                    UpdatePlayerMultiplier(
                        builder,
                        p,
                        isRestoring ? 0 : p.MultiplierDiff);
                });

            builder.Group.End();
        }

        /// <summary>
        /// Heart resets, multiplier labels and the environment start run in parallel with a series
        /// that removes the shadow, waits 1000 and then brings in the mole.
        /// </summary>
        private void UpdateLevelAnimation(IAnimationBuilder builder, MolezillaData data) {
            builder.Group.Parallel();
            
            data.Players.Each(
                p => ResetPlayerAnimation(builder, p));

            UpdateMultipliers(builder, data);
            _environmentController.StartLevel(builder, data);

            builder.Group.Series();
            _environmentController.RemoveShadow(builder);
            builder.General.Delay(1000);
            _moleController.InitAnimation(builder, data);
            builder.Group.End();

            builder.Group.End();
        }

        /// <summary>
        /// SlotId indexes _reels directly, so it must be between 0 and 7; inactive players get
        /// their reel locked and active players get it unlocked.
        /// </summary>
        private void ResetPlayerAnimation(IAnimationBuilder builder, PlayerInfo playerInfo) {
            builder.Group.Series();
            builder.Sound.PlaySound("hearts_reset", false);
            builder.State.ChangeState($"player_health_{playerInfo.SlotId}", GetHeartState(playerInfo.HealthFrom), false);

            if (!playerInfo.IsActive) {
                _reels[playerInfo.SlotId].Lock(builder);
            }
            else {
                _reels[playerInfo.SlotId].UnLock(builder);
            }

            builder.Group.End();

        }

        /// <summary>
        /// Only the first active pumpkin thrower is animated; if there is none, no steps are added.
        /// </summary>
        private void PumpkinAnimation(IAnimationBuilder builder, MolezillaData data) {
            var playerInfo = data.Players.FirstOrDefault(p => p.ItemType == ItemType.PUMPKIN && p.IsActive);

            if (playerInfo == null) {
                return;
            }

            string itemAnimationObject = $"item_anim_{playerInfo.SlotId}";
            string stopPinObject = $"pin_stop_{playerInfo.SlotId}";

            // The item is reset, placed at the reel's stop pin and switched to its flying state
            // before the reel hides, so it appears to leave the reel.
            builder.Group.Series()
                .State.ChangeState(itemAnimationObject, "default", false)
                .Position.ChangePosition(itemAnimationObject, stopPinObject, false)
                .State.ChangeState(itemAnimationObject,
                    MolezillaSocialBonusGameConstants.ItemFlyingMapping[playerInfo.ItemType], false);

            _reels[playerInfo.SlotId].SetVisible(builder, false);

            // The thrown and hit sounds are stopped before they play so that overlapping throws
            // restart them; the item moves to the current level's aim pin over 300.
            builder.Sound.StopSound("watermelon_thrown")
                .Sound.PlaySound("watermelon_thrown", false)
                .Move.MoveToObjectWithDuration(itemAnimationObject, $"aim_pin_{data.Level}", 300)
                .Sound.StopSound("watermelon_hits")
                .Sound.PlaySound("watermelon_hits", false)
                .State.ChangeState(itemAnimationObject,
                    MolezillaSocialBonusGameConstants.ItemExplosionMapping[playerInfo.ItemType], false);

            builder.Group.End();
        }

        /// <summary>
        /// Watermelon throws run in parallel, each in its own series of throw and then mole hit,
        /// followed by a 500 pause once all of them are done.
        /// </summary>
        private void ReelsWatermelonAnimation(IAnimationBuilder builder, MolezillaData data) {
            builder.Group.Series();
            builder.Group.Parallel();
            // ToArray fixes the order, so each thrower's array position becomes its stagger index.
            var playerInfos = data.Players.Where(p => p.ItemType == ItemType.WATERMELON && p.IsActive).ToArray();

            for (var i = 0; i < playerInfos.Length; i++) {
                builder.Group.Series();
                AnimateWatermelon(builder, playerInfos[i], i, data);
                _moleController.WatermelonHit(builder);
                builder.Group.End();
            }

            builder.Group.End()
                .General.Delay(500)
                .Group.End();
        }

        /// <summary>
        /// The index staggers throws by 400 per position: the first thrower starts at once and the
        /// third (index 2) after 800. Each hit adds 1 to the thrower's shown multiplier.
        /// </summary>
        private void AnimateWatermelon(IAnimationBuilder builder, PlayerInfo playerInfo, int index, MolezillaData data) {
            string itemAnimationObject = $"item_anim_{playerInfo.SlotId}";
            string stopPinObject = $"pin_stop_{playerInfo.SlotId}";

            builder.Group.Series()
                .State.ChangeState(itemAnimationObject, "default", false)
                .Position.ChangePosition(itemAnimationObject, stopPinObject, false)
                .General.Delay(400 * index)
                .State.ChangeState(itemAnimationObject,
                    MolezillaSocialBonusGameConstants.ItemFlyingMapping[playerInfo.ItemType], false);

            _reels[playerInfo.SlotId].SetVisible(builder, false);

            builder.Sound.StopSound("watermelon_thrown")
                .Sound.PlaySound("watermelon_thrown", false)
                .Move.MoveToObjectWithDuration(itemAnimationObject, $"aim_pin_{data.Level}", 300)
                .Sound.StopSound("watermelon_hits")
                .Sound.PlaySound("watermelon_hits", false)
                .State.ChangeState(itemAnimationObject,
                    MolezillaSocialBonusGameConstants.ItemExplosionMapping[playerInfo.ItemType], false);
            UpdatePlayerMultiplier(builder, playerInfo, 1);
            builder.Group.End();
        }

        private static void UpdatePlayerMultiplier(IAnimationBuilder builder, PlayerInfo playerInfo, int multiplierDiff) {
            // For example, MultiplierFrom 2 and diff 1 give 3, shown as "x3"; a result of 1 or
            // less, or a player who is not real, adds nothing.
            var multiplier = playerInfo.MultiplierFrom + multiplierDiff;
            if (playerInfo.IsReal && multiplier > 1) {
                builder.Sound.PlaySound("plus_one_multiplier", false);
                builder.Text.ChangeText($"text_multiplayer_{playerInfo.SlotId}",
                    $"x{playerInfo.MultiplierFrom + multiplierDiff}");
                builder.State.ChangeState($"reel_multiplayer_{playerInfo.SlotId}", "anim", false);
            }
        }


        /// <summary>
        /// The mole's tomato animation runs in parallel with a series that waits 720 and plays the
        /// level's squash sound. That series then plays, in parallel, the heart-loss sound after
        /// 300 and each thrower's tomato. With no active tomato thrower, the outer parallel group
        /// stays empty.
        /// </summary>
        private void ReelsTomatoAnimation(IAnimationBuilder builder, MolezillaData data) {
            builder.Group.Parallel();

            if (data.Players.Any(ShouldAnimateTomato)) {
                _moleController.TomatoAnimation(builder);
                builder.Group.Series();
                builder.General.Delay(720);
                // The squash sound is looked up by level, so the mapping needs an entry for every
                // level reached.
                builder.Sound.PlaySound(MolezillaSocialBonusGameConstants.TomatoSquashedSoundMapping[data.Level], false);
                builder.Group.Parallel().Group.Series().General.Delay(300)
                    .Sound.PlaySound("player_loses_heart", false).Group.End();

                data.Players.Where(ShouldAnimateTomato)
                    .Each(p => AnimateTomato(builder, p, data));

                builder.Group.End();
                builder.Group.End();
            }

            builder.Group.End();
        }

        private bool ShouldAnimateTomato(PlayerInfo playerInfo) =>
            playerInfo.ItemType == ItemType.TOMATO && playerInfo.IsActive;

        private void AnimateTomato(IAnimationBuilder builder, PlayerInfo p, MolezillaData data) {
            string itemAnimationObject = $"item_anim_{p.SlotId}";
            string stopPinObject = $"pin_stop_{p.SlotId}";
            builder.Group.Series()
                .State.ChangeState(itemAnimationObject, "default", false)
                .Position.ChangePosition(itemAnimationObject, stopPinObject, false)
                .State.ChangeState(itemAnimationObject, MolezillaSocialBonusGameConstants.ItemAnimationMapping[ItemType.TOMATO],
                    false);

            _reels[p.SlotId].SetVisible(builder, false);
            UpdatePlayerState(builder, p, data);
            builder.Group.End();
        }


        /// <summary>
        /// The new heart state is set 300 after the tomato lands. A player at 0 health gets the
        /// reel locked and, if ShouldShowHealthTooltip allows, sees the health tooltip.
        /// </summary>
        private void UpdatePlayerState(IAnimationBuilder builder, PlayerInfo playerInfo, MolezillaData data) {
            builder.General.Delay(300);
            builder.State.ChangeState($"player_health_{playerInfo.SlotId}", GetHeartState(playerInfo.Health), false);

            if (playerInfo.Health == 0) {
                if (ShouldShowHealthTooltip(playerInfo, data)) {
                    builder.State.ChangeState("health_tooltip", "show", false);
                }

                _reels[playerInfo.SlotId].Lock(builder);
            }
        }

        /// <summary>
        /// The tooltip is shown only to the current player, outside level 2 and while the game
        /// continues.
        /// </summary>
        private bool ShouldShowHealthTooltip(PlayerInfo playerInfo, MolezillaData data) =>
            data.Level != 2 && playerInfo.UserId == data.CurrentPlayer.UserId && !data.GameOver;
        
        /// <summary>
        /// Health below 3 picks a state per count, so 1 gives "1_heart_anim"; 3 or more gives the
        /// intro state.
        /// </summary>
        private static string GetHeartState(int health) => health < 3 ? $"{health}_heart_anim" : "heart_intro_anim";

        /// <summary>
        /// data.Players is indexed by reel position, so it needs at least as many entries as _reels
        /// has reels.
        /// </summary>
        private void SpinReels(IAnimationBuilder builder, MolezillaData data) {
            builder.Sound.PlaySound("reel_spin_sound", false);
            var parallel = builder.Group.Parallel();
            for (var i = 0; i < _reels.Length; i++) {
                // The handler is removed before being added, so each reel keeps a single
                // subscription across spins.
                _reels[i].ReelStopped -= OnReelsStopped;
                _reels[i].ReelStopped += OnReelsStopped;
                // Later reels get larger values: reel 0 gets 0 and 1000 and reel 7 gets 350 and
                // 2400, which staggers the reels. Each reel receives its player's item type.
                _reels[i].Spin(parallel, 50 * i, 1000 + (i * 200), data.Players[i].ItemType);
            }

            parallel.Group.End();
        }

        /// <summary>
        /// Called with the builder when a reel stops. An active reel that stopped on a pumpkin gets
        /// its item object placed at its stop pin in the pumpkin's mapped animation state, ready
        /// for PumpkinAnimation.
        /// </summary>
        private void OnReelsStopped(IAnimationBuilder builder, MolezillaReel reel) {
            if (reel.Active && reel.ResultItemType == ItemType.PUMPKIN) {
                var itemAnimationObject = $"item_anim_{reel.ReelId}";
                builder.Position.ChangePosition(itemAnimationObject, $"pin_stop_{reel.ReelId}", false)
                    .State.ChangeState(itemAnimationObject, MolezillaSocialBonusGameConstants.ItemAnimationMapping[reel.ResultItemType], false);
            }
        }

        /// <summary>
        /// Labels every level's normal and runaway multipliers and enables only the pair for
        /// data.Level; MoleRunawayMultipliers must be at least as long as MoleMultipliers.
        /// </summary>
        private void UpdateMultipliers(IAnimationBuilder builder, MolezillaData data) {
            for (int i = 0; i < data.MoleMultipliers.Length; i++) {
                builder.Text.ChangeText($"multiplier_txt_{i}", $"X{data.MoleMultipliers[i]}")
                    .Text.ChangeText($"multiplier_run_away_txt_{i}", $"X{data.MoleRunawayMultipliers[i]}")
                    .State.ChangeState($"multiplier_{i}", i == data.Level ? "enable" : "disable", false)
                    .State.ChangeState($"multiplier_run_away_{i}", i == data.Level ? "enable" : "disable", false);
            }
        }

        /// <summary>
        /// Everything here runs in one parallel group: the jackpot panel event, the optional
        /// tutorial tooltip, the sound button, the avatars, the reels and the level setup, plus a
        /// series that waits 500 and then shows the stored multipliers.
        /// </summary>
        private void InitAnimation(IAnimationBuilder builder, MolezillaData data) {
            builder.Group.Parallel()
                .Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo",
                    new MolezillaSocialBonusGameJackpotPanelInfo());

            if (data.ShowTutorial) {
                _infoTooltipController.Show(builder);
            }

            builder.Sound.SubscribeSoundButton("sound_btn", "up", "dis");
            InitUserPanel(builder, data);
            // New reels are built on every start or restore, each with its own item provider
            // drawing on the shared Random.
            _reels = Enumerable.Range(0, 8)
                .Select(position => new MolezillaReel(builder, position, new MolezillaItemProvider(_random))).ToArray();

            // When StartLevel is set, the level setup runs later in PlayBonusAnimations, so it
            // happens exactly once either way.
            if (!data.StartLevel) {
                UpdateLevelAnimation(builder, data);
            }

            builder.Group.Series()
                .General.Delay(500);
            UpdateRealPlayersMultiplier(builder, data, true);
            builder.Group.End();

            builder.Group.End();
        }

        private void InitUserPanel(IAnimationBuilder builder, MolezillaData data) {
            // The current player is picked by comparing each player with data.CurrentPlayer using
            // ==.
            data.Players.Each(u => SetUserAvatar(builder, u, u == data.CurrentPlayer));
        }

        private void SetUserAvatar(IAnimationBuilder builder, PlayerInfo playerInfo, bool isCurrentPlayer) {
            if (playerInfo.IsReal) {
                SetRealUserAvatar(builder, playerInfo, isCurrentPlayer);
            }
            else {
                SetFakeUserAvatar(builder, playerInfo);
            }
        }

        private void SetFakeUserAvatar(IAnimationBuilder builder, PlayerInfo playerInfo) {
            builder.State.ChangeState($"avatar_{playerInfo.SlotId}", "empty", false).State.ChangeState(
                $"player_{playerInfo.SlotId}", "default", false);
        }

        private void SetRealUserAvatar(IAnimationBuilder builder, PlayerInfo playerInfo, bool isCurrentPlayer) {
            builder.State.ChangeState($"avatar_{playerInfo.SlotId}", isCurrentPlayer ? "active" : "empty", false)
                .State.ChangeState($"player_{playerInfo.SlotId}", $"player_set_{playerInfo.CharacterType}",
                    false)
                .Image.Load($"avatar_image_{playerInfo.SlotId}", playerInfo.ImageUrl);
        }

        /// <summary>
        /// The shadow is removed; after 1500 the final shadow is set, and after a further 2000 the
        /// jackpot panel is removed and the finish event is published with the bonus Uid.
        /// </summary>
        private static void FinishAnimation(IAnimationBuilder builder, MolezillaData data) {

            builder.State.ChangeState($"screen_shadow", "remove_shadow", false);

            // An ALIVE mole gets no multiplier gain here.
            if (data.MoleState != MoleState.ALIVE) {
                UpdateRealPlayersMultiplier(builder, data, false);
            }

            builder.General.Delay(1500);
            builder.State.ChangeState($"screen_shadow", "final_shadow", false)
                .General.Delay(2000);

            builder.Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo",
                    new[] { "DisposeJackpotPanel" })
                .Event.SerializeAndPublishEvent("SocialBonusFinish",
                    new Contracts.SocialBonusFinishData() { SocialBonusId = data.Uid });
        }

        #endregion
    }
}
