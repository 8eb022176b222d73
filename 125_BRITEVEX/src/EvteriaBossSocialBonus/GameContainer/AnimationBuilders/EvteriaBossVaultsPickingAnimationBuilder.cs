/*
 * Builds the animation steps for the vault-picking stage of a boss bonus round. Init lays out the
 * prize text, the vault objects and the multiplier panel from a SlotoBossData snapshot.
 * BuildClickAnimation reacts to the local player's tap at once, and BuildResponseAnimation then
 * replays the server's answer: it locks the vaults, shows or hides picker popups, updates the
 * timer, animates the chosen vault, and either reveals the last round or unlocks closed vaults for
 * the next picker. Two flags carry over between calls: whether a click already started the
 * selection sound, and whether the pick-now popup is on screen. All scene objects and states are
 * addressed by the string ids in the nested Objects and States classes.
 */
namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AnimationBuilder.Contracts.Builders;
    using AnimationBuilder.Implementation;
    using AnimationPlayer.Contracts;
    using Models;
    using MinigameCore.Dto;
    using AnimationBuilder.Contracts.ActionFactories;
    using SF.Common.Utils;

    /// <summary>
    /// One instance keeps its two flags across calls, so the same instance should see both the
    /// click and the response of a pick for the sound and popup logic to line up.
    /// </summary>
    public class SlotoBossVaultsPickingAnimationBuilder : SlotoBossAnimationBuilderBase
    {
        /// <summary>
        /// When true, both picker popups are skipped; the rest of the response animation still
        /// plays.
        /// </summary>
        private readonly bool _inRoom;
        private readonly int _machineId;
        private readonly string _chipsStateKey;
        /// <summary>
        /// Built once in the constructor from the picker timer objects and handed to the base
        /// UpdateTimer on every response.
        /// </summary>
        private readonly SlotoBossTimerAnimationBuilder _pickerTimer;
        
        /// <summary>
        /// Set only by a click and cleared by the next non-click call, so the response that follows
        /// a click does not restart the selection sound.
        /// </summary>
        private bool _pickVaultSoundStarted;
        /// <summary>
        /// Tracks whether the pick-now popup is currently shown, so a response for a level that has
        /// not just started hides it only when it is actually up.
        /// </summary>
        private bool _pickNowShown;

        public SlotoBossVaultsPickingAnimationBuilder(IAnimationPlayer animationPlayer, bool inRoom, int machineId, string chipsStateKey)
        {
            _inRoom = inRoom;
            _machineId = machineId;
            _chipsStateKey = chipsStateKey;
            _pickerTimer = new SlotoBossTimerAnimationBuilder(Objects.PickerTimer,
                Objects.PickerTimerTxt,
                Objects.PickerTimerBackground,
                animationPlayer);
        }

        /// <summary>
        /// Order matters: the prize text is set first, then each vault gets its value text and
        /// start state, then the multiplier panel is filled.
        /// </summary>
        public void Init(SlotoBossData data,
                         IAnimationBuilder builder,
                         IActionFactoryContainer actionFactory )
        {
            SetPrizePoolValue(_chipsStateKey, _machineId, Objects.StartPrizeId, builder, actionFactory);
            InitVaults(data.Vaults, builder);
            InitMultipliersPanel(data.Multipliers ,builder);
        }

        public void BuildClickAnimation(UserActionResult userResult, IAnimationBuilder builder)
        {
            // Only ids below 24 are vault clicks, matching the item_[0..23] ids in Objects.GetAll;
            // a higher choose value builds nothing here.
            if (userResult.UserChoose < 24)
            {
                // Passing true always restarts the selection sound and marks it started, so the
                // server response that follows will not play it a second time.
                PlayChooseSound(true, builder);
                ChooseVaultAnimation(userResult.UserChoose, builder);
            }
        }

        public void BuildResponseAnimation(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            // Every vault is first made untouchable. Only the final branch, reached when this is
            // not the last round and the current player picks next, makes the closed ones
            // touchable again.
            DisableVaults(data.Vaults, builder);

            if (data.IsLevelStarted)
            {
                // A started level shows the picker popups and may set the pick-now flag. Otherwise
                // a popup left over from an earlier response is hidden.
                BuildStartLevelAnimation(data, builder);
            }
            else if (_pickNowShown)
            {
                HidePickNowPopup(builder);
            }

            UpdateTimer(_pickerTimer, data, builder, actionFactory);

            // The null-conditional allows a response with no current picker; then no vault choice
            // is animated.
            if (data.CurrentPicker?.SelectedVault != null)
            {
                BuildChooseVaultAnimation(data.CurrentPicker.SelectedVault, builder);
            }

            // On the last round the vaults stay locked and the selected ones are opened instead of
            // re-enabling closed vaults.
            if (data.IsLastRoundForLevel)
            {
                BuildLastRoundAnimation(data, builder);
            }
            else if (data.IsCurrentPlayerNextPicker)
            {
                EnableClosedVaults(data.Vaults, builder);
            }
        }

        private void HidePickNowPopup(IAnimationBuilder builder)
        {
            builder.State.ChangeState(Objects.PickNowPopup, States.PickNowPopupHideState, false);
            _pickNowShown = false;
        }

        /// <summary>
        /// First throws InvalidOperationException when no vault is Closed, so this must only be
        /// called while at least one closed vault remains. The delay lets the prize-vault animation
        /// time pass before the last vault and the prize vault are highlighted.
        /// </summary>
        public void HighlightLastVault(SlotoBossData data, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                builder.General.Delay(Constants.PrizeVaultAnimDuration)
                    .State.ChangeState(string.Format(Objects.VaultPatternId,
                                                     data.Vaults.First(v => v.State == VaultState.Closed).Id),
                                       States.LastVaultAnimState, false)
                    .State.ChangeState(Objects.PrizeVaultAnimId, States.PrizeVaultAnimState, false);
            });

        }


        /// <summary>
        /// Object and state ids are built from the lowercased booster type name. For example, a
        /// type whose name lowercases to "red" uses "red_diamond_fly", flies to "red_booster_pins",
        /// and sets "red_diamond" to "red_show". The steps run in series: snap to the vault pin,
        /// wait out the intro, fly, then show the panel and tooltip. Tooltips are reset to default
        /// before the win state is set. A null booster builds nothing, so callers may pass vaults
        /// without one.
        /// </summary>
        public static void AnimateFlyingBooster(SlotoBossBooster booster, IAnimationBuilder builder)
        {
            if (booster == null) return;

            string boosterType = booster.Type.ToString().ToLower();
            string flyBooster = string.Format(Objects.DiamondFlyPattern, boosterType);
            builder.Group.Series(() =>
            {
                builder.Position.ChangePosition(flyBooster, string.Format(Objects.VaultPinCenter, booster.VaultId), false)
                .Sound.PlaySound(Objects.SoundBoosterAppeared)
                .State.WaitState(flyBooster, string.Format(States.DiamondIntroAnimStatePattern, boosterType))
                .Sound.PlaySound(Objects.SoundBoosterFly)
                .Move.MoveToObjectWithDuration(flyBooster, string.Format(Objects.DiamondPanelPinPattern, boosterType), Constants.BoosterFlyDuration)
                .State.ChangeState(flyBooster, States.DiamondDefaultState, false)
                .State.ChangeState(string.Format(Objects.DiamondPanelPattern, boosterType), string.Format(States.DiamondPanelShowStatePattern, boosterType), false)
                .State.ChangeState(Objects.DiamondTooltips, States.DiamondTooltipsDefaultState, false)
                .State.ChangeState(Objects.DiamondTooltips, string.Format(States.DiamondTooltipsStatePattern, boosterType), false);
            });
        }

        /// <summary>
        /// Puts the three fixed colour panels back to default in parallel, undoing the show states
        /// set by AnimateFlyingBooster.
        /// </summary>
        public void ResetPanelBoosters(IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                builder.State
                    .ChangeState(Objects.BlueDiamondPanel, States.DiamondPanelDefaultState, false)
                    .State.ChangeState(Objects.RedDiamondPanel, States.DiamondPanelDefaultState, false)
                    .State.ChangeState(Objects.GreenDiamondPanel, States.DiamondPanelDefaultState, false);
            });
        }

        /// <summary>
        /// Uses WaitState, so the next queued step waits for the show or hide animation picked by
        /// IsActive to finish.
        /// </summary>
        public void AnimateMultiplierReplacing(SlotoBossMultiplier multiplier, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound(Objects.MultiplierUpdateSound)
                .State.WaitState(
                    string.Format(Objects.MultiplierPatternId, multiplier.Id),
                    multiplier.IsActive ? States.MultiplierShowAnimState : States.MultiplierHideAnimState);
        }

        /// <summary>
        /// Sets the multiplier text first, then the update state when active or the dim state when
        /// inactive; unlike the replacing animation, it does not wait.
        /// </summary>
        public void UpdateMultiplier(SlotoBossMultiplier multiplier, IAnimationBuilder builder)
        {
            builder.Text.ChangeText(string.Format(Objects.MultiplierTxtPattern, multiplier.Id), MultiplierFormatter.Format(multiplier.Value))
                .State.ChangeState(string.Format(Objects.MultiplierPatternId, multiplier.Id),
                    multiplier.IsActive ? States.MultiplierUpdateState : States.MultiplierDimState, false);
        }

        private static void ChooseVaultAnimation(int vaultId, IAnimationBuilder builder)
        {
            builder.State.ChangeState(string.Format(Objects.VaultPatternId, vaultId), States.VaultClickState, false);
        }

        /// <summary>
        /// Sets every vault untouchable in one parallel group, so the whole lock takes effect as a
        /// single step.
        /// </summary>
        private static void DisableVaults(SlotoBossVault[] vaults, IAnimationBuilder builder)
        {
            builder.Group.Parallel( () => vaults.Each(v =>
            {
                SetVaultTouchable(v.Id, false, builder);
            }));
        }

        private void InitVaults(SlotoBossVault[] vaults, IAnimationBuilder builder)
        {
            vaults.Each(v => InitVaultState(v, builder));
        }

        private void InitVaultState(SlotoBossVault vault, IAnimationBuilder builder)
        {
            UpdateVaultValue(vault, builder);
            // Throws KeyNotFoundException for a vault state that VaultInitStateMap does not list.
            // Closed maps to "up", Moved and Opened to "none", Selected to "down".
            builder.State.ChangeState(string.Format(Objects.VaultPatternId, vault.Id), States.VaultInitStateMap[vault.State], false);
        }

        private void BuildStartLevelAnimation(SlotoBossData data, IAnimationBuilder builder)
        {
            // The first picker popup shows only when the game itself starts; later levels get the
            // regular popup with picks left and level number.
            if (data.IsStartGame)
            {
                ShowFirstPickerPopup(data, builder);
            }
            else
            {
                ShowPickerPopup(data, builder);
            }
            ShowPickNowPopup(data, builder);
        }

        private void ShowPickNowPopup(SlotoBossData data, IAnimationBuilder builder)
        {
            // Shows the popup only to the player who picks next and records it in _pickNowShown
            // for a later hide.
            if (data.IsLevelStarted && data.IsCurrentPlayerNextPicker)
            {
                builder.State.ChangeState(Objects.PickNowPopup, States.PickNowPopupShowState, false);
                _pickNowShown = true;
            }
        }

        public void HideOpenedVaults(SlotoBossData data, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                // Only opened vaults are hidden; moved and closed vaults keep their current state.
                data.Vaults.Where(v => v.State == VaultState.Opened)
                    .Each(v =>
                        {
                            builder.State.ChangeState(string.Format(Objects.VaultPatternId, v.Id), States.VaultHiddenState, false);
                        });
            });
        }

        private void BuildChooseVaultAnimation(SlotoBossVault vault, IAnimationBuilder builder)
        {
            // With false, the sound plays only if no click started it, then the click flag is
            // cleared.
            PlayChooseSound(false, builder);
            // Selected vaults get the pressed state and Moved vaults the fly-away sequence; any
            // other state gets only the sound.
            switch (vault.State)
            {
                case VaultState.Selected:
                    ChooseVaultAnimation(vault.Id, builder);
                    break;
                case VaultState.Moved:
                    FlyVaultAnimation(vault.Id, builder);
                    break;
            }
        }

        private static void EnableClosedVaults(SlotoBossVault[] vaults, IAnimationBuilder builder)
        {
            // Touchable becomes exactly "state is Closed", so opened, moved or selected vaults
            // stay locked even for the next picker.
            builder.Group.Parallel(() => vaults.Each(v =>
            {
                SetVaultTouchable(v.Id, v.State == VaultState.Closed, builder);
            }));
        }

        private void BuildLastRoundAnimation(SlotoBossData data, IAnimationBuilder builder)
        {
            // The delay is queued before the per-vault groups, so all openings start after it.
            // Each selected vault with a multiplier gets a parallel group in which the booster
            // flight and the vault opening run together.
            builder.General.Delay(Constants.DelayBeforeVaultsOpening);

            data.Vaults.Where(v => v.State == VaultState.Selected && v.HasMultiplier)
                .Each(v =>
                {
                    builder.Group.Parallel(() =>
                   {
                       AnimateFlyingBooster(v.Booster, builder);
                       OpenVaultAnimation(v, builder);
                   });
                });
        }

        private void ShowFirstPickerPopup(SlotoBossData data, IAnimationBuilder builder)
        {
            if (_inRoom)
            {
                return;
            }
            // The name label shows "you" only when a current player exists and has the next
            // picker's user id; a null current player always gets "user". NextPicker itself is
            // dereferenced here.
            bool isYouNextPicker = data.CurrentPlayer != null && data.NextPicker.UserId == data.CurrentPlayer.UserId;
            builder.Image.Reload(Objects.FirstPopupPickerAvatarHolder, data.NextPicker.ImageUrl)
                                .Text.ChangeText(Objects.FirstPopupUserNameTxtId, data.NextPicker.UserName)
                                .State.ChangeState(Objects.FirstPopupUserNameId, isYouNextPicker ? States.PickerNameYouState : States.PickerNameUserState, false)
                                .State.WaitState(Objects.FirstPickerPopupId, States.FirstPickerPopupShowState);
        }

        private void ShowPickerPopup(SlotoBossData data, IAnimationBuilder builder)
        {
            if (_inRoom)
            {
                return;
            }
            builder.Image.Reload(Objects.RegularPickerPopupPlayerImg, data.NextPicker.ImageUrl)
                .Text.ChangeText(Objects.RegularPickerPopupPicks, data.PicksLeft.ToString())
                .Text.ChangeText(Objects.PickerPopupRoundTxt, data.Level.ToString())
                .State.ChangeState(Objects.PickerPopupLastRound, data.Level == 6 ? States.PickerPopupLastRoundState : States.PickerPopupRoundState, false)
                .State.WaitState(Objects.RegularPickerPopup, States.RegularPickerPopupShowState);
        }

        private static void FlyVaultAnimation(int vaultId, IAnimationBuilder builder)
        {
            // Waits for the vault's fly state first. It then places the shared fly_safe object on
            // that vault, moves it to pin_0 and stores the vault in the saved-vault holder. Both
            // fly_items and selected_items get "safe_{id}", so vault 7 gives "safe_7".
            builder.State.WaitState(string.Format(Objects.VaultPatternId, vaultId), States.VaultFlyState)
                .Sound.PlaySound(Objects.VaultFliesDownSound)
                .Position.ChangePosition(Objects.FlySafeId, string.Format(Objects.VaultPatternId, vaultId), false)
                .State.ChangeState(Objects.FlySafeId, States.FlyingVaultShowState, false)
                .State.ChangeState(Objects.FlyItemsObjectId, string.Format("safe_{0}", vaultId), false)
                .Move.MoveToObjectWithDuration(Objects.FlySafeId, Objects.FlyVaultPinCenter, Constants.VaultFlyDuration)
                .State.ChangeState(Objects.SavedPrizeVaultId, States.SavedPrizeVaultAnimState, false)
                .State.ChangeState(Objects.SavedVaultHolderId, string.Format(States.SavedVaultStatePattern, vaultId), false);
        }

        private void PlayChooseSound(bool isClick, IAnimationBuilder builder)
        {
            // Truth table: a click always plays and sets the flag. A non-click plays only when the
            // flag is false, then clears it. For example, click then response gives one play;
            // response then response gives two.
            if (isClick || !_pickVaultSoundStarted)
            {
                builder.Sound
                    .StopSound(Objects.VaultSelectionSound)
                    .Sound.PlaySound(Objects.VaultSelectionSound);
            }
            _pickVaultSoundStarted = isClick;
        }

        private void OpenVaultAnimation(SlotoBossVault vault, IAnimationBuilder builder)
        {
            // Series() here is paired with Group.End() at the end of the method, bracketing every
            // step in between. Keep any new step inside that pair.
            builder.Group.Series();
            builder.State.ChangeState(string.Format(Objects.VaultPatternId, vault.Id), States.VaultPickState, false )
                .Sound.PlaySound(Objects.VaultOpeningSound)
                .General.Delay(Constants.DelayBeforeVaultsOpening + 500);

            // Updating the value after the delay keeps the vault's multiplier text hidden until
            // the opening has played.
            UpdateVaultValue(vault, builder);

            // The light starts at the vault pin, is rotated toward the multiplier's pin with a 180
            // offset, and flies there before that multiplier gets dim_anim. This dereferences
            // vault.Multiplier, so callers pass only vaults with HasMultiplier.
            builder.Position.ChangePosition(Objects.FlyingLightToMultiplier, string.Format(Objects.VaultPinCenter, vault.Id), false)
                .Rotation.SetAngleByObjectPosition(Objects.FlyingLightToMultiplier, string.Format(Objects.MultiplierPinCenter, vault.Multiplier.Id), Constants.FlyAngleOffset)
                .State.ChangeState(Objects.FlyingLightToMultiplier, States.FlyingLightAnimState, false)
                .Sound.PlaySound(Objects.SoundMultiplierFly)
                .Move.MoveToObjectWithDuration(Objects.FlyingLightToMultiplier, string.Format(Objects.MultiplierPinCenter, vault.Multiplier.Id), Constants.MultiplierFlyDuration)
                .State.ChangeState(string.Format(Objects.MultiplierPatternId, vault.Multiplier.Id), States.MultiplierDimAnimState, false);
            VoiceOverAnimation(vault, builder);
            builder.Group.End();
        }

        private static void VoiceOverAnimation(SlotoBossVault vault, IAnimationBuilder builder)
        {
            // Thresholds are on the multiplier id but the tooltip state uses the vault id. For
            // example, multiplier 3 in vault 7 sets "tooltip_woo_item_7" with cheers, and
            // multiplier 20 in vault 7 sets "tooltip_oh_no_item_7" with booing. Ids 5 to 18 get
            // neither. The two cases cannot both fire. Each sound is stopped before it is played,
            // so it restarts instead of overlapping.
            if (vault.Multiplier.Id < Constants.VoiceOverWooThreshold)
            {
                builder.State.ChangeState(Objects.VoiceOverId, string.Format(States.VoiceOverWooStatePattern, vault.Id), false)
                    .Sound.StopSound(Objects.VoiceOverCheersSound)
                    .Sound.PlaySound(Objects.VoiceOverCheersSound);
            }

            if (vault.Multiplier.Id > Constants.VoiceOverOhNoThreshold)
            {
                builder.State.ChangeState(Objects.VoiceOverId, string.Format(States.VoiceOverOhNoStatePattern, vault.Id), false)
                    .Sound.StopSound(Objects.VoiceOverBooingSound)
                    .Sound.PlaySound(Objects.VoiceOverBooingSound);
            }
        }

        private void UpdateVaultValue(SlotoBossVault vault, IAnimationBuilder builder)
        {
            // Vaults without a multiplier keep whatever text they already show.
            if (vault.HasMultiplier)
            {
                builder.Text.ChangeText(
                    string.Format(Objects.VaultMultiplierPattern, vault.Id),
                    MultiplierFormatter.Format(vault.Multiplier.Value));
            }
        }

        private static void SetVaultTouchable(int id, bool touchable, IAnimationBuilder builder)
        {
            builder.Button.SetTouchable(string.Format(Objects.VaultPatternId, id), touchable);
        }

        /// <summary>
        /// Active multipliers start in the "default" state and inactive ones in "dim"; the text is
        /// set from the same formatter UpdateMultiplier uses.
        /// </summary>
        private void InitMultipliersPanel(SlotoBossMultiplier[] multipliers, IAnimationBuilder builder)
        {
            multipliers.Each(m =>
            {
                builder.Text.ChangeText(
                        string.Format(Objects.MultiplierTxtPattern, m.Id),
                        MultiplierFormatter.Format(m.Value))
                    .State.ChangeState(
                        string.Format(Objects.MultiplierPatternId, m.Id),
                        m.IsActive ? States.MultiplierDefaultState : States.MultiplierDimState, false);
            });
        }

        /// <summary>
        /// State names passed to the animation player. Several share a string, such as "anim",
        /// "show" or "default", because each applies to a different object. Entries ending in
        /// Pattern take a string.Format argument.
        /// </summary>
        public static class States
        {
            public const string FlyingLightAnimState = "anim";
            public const string VaultPickState = "pick";
            public const string SavedPrizeVaultAnimState = "anim";
            public const string FlyingVaultShowState = "show";
            public const string VaultFlyState = "fly";
            public const string VaultClickState = "down";
            public const string VaultHiddenState = "none";
            public const string VaultClosedState = "up";
            public const string RegularPickerPopupShowState = "show";
            public const string FirstPickerPopupShowState = "show";
            public const string PickerNameYouState = "you";
            public const string PickerNameUserState = "user";
            public const string MultiplierUpdateState = "update";
            public const string MultiplierDimState = "dim";
            public const string MultiplierShowAnimState = "show_anim";
            public const string MultiplierHideAnimState = "hide_anim";
            public const string MultiplierDefaultState = "default";
            public const string MultiplierDimAnimState = "dim_anim";
            public const string DiamondPanelDefaultState = "default";
            public const string DiamondDefaultState = "default";
            public const string DiamondPanelShowStatePattern = "{0}_show";
            public const string DiamondIntroAnimStatePattern = "{0}_diamond_intro_anim";
            public const string LastVaultAnimState = "last_safe_anim";
            public const string PrizeVaultAnimState = "anim_prize_vault";
            public const string PickerPopupLastRoundState = "last_round";
            public const string PickerPopupRoundState = "round";
            public const string VoiceOverWooStatePattern = "tooltip_woo_item_{0}";
            public const string VoiceOverOhNoStatePattern = "tooltip_oh_no_item_{0}";
            public const string SavedVaultStatePattern = "safe_{0}";
            public const string DiamondTooltipsStatePattern = "{0}_win_anim";
            public const string DiamondTooltipsDefaultState = "default";
            public const string PickNowPopupShowState = "pick_now_txt_show";
            public const string PickNowPopupHideState = "default";

            /// <summary>
            /// Start state for each vault state, used only by InitVaultState; any state added to
            /// VaultState needs an entry here, or Init throws.
            /// </summary>
            public static Dictionary<VaultState, string> VaultInitStateMap = new Dictionary<VaultState, string>
            {
                {VaultState.Closed, VaultClosedState},
                {VaultState.Moved, VaultHiddenState},
                {VaultState.Opened, VaultHiddenState},
                {VaultState.Selected, VaultClickState}
            };
        }

        /// <summary>
        /// Scene object and sound ids. Entries containing {0} are formatted with a vault id,
        /// multiplier id or lowercased booster type before use.
        /// </summary>
        public static class Objects
        {
            public const string VoiceOverId = "voice_over_tooltips";
            public const string VoiceOverCheersSound = "cheers_sound";
            public const string VoiceOverBooingSound = "booing_sound";
            public const string SoundMultiplierFly = "multiplier_fly";

            public const string PickerPopupRoundTxt = "round_txt";
            public const string PickerPopupLastRound = "last_round";
            public const string BlueDiamondPanel = "blue_diamond";
            public const string RedDiamondPanel = "red_diamond";
            public const string GreenDiamondPanel = "green_diamond";
            public const string DiamondPanelPattern = "{0}_diamond";
            public const string BlueDiamondPanelPin = "blue_booster_pins";
            public const string RedDiamondPanelPin = "red_booster_pins";
            public const string GreenDiamondPanelPin = "green_booster_pins";
            public const string DiamondPanelPinPattern = "{0}_booster_pins";
            public const string BlueDiamondFly = "blue_diamond_fly";
            public const string RedDiamondFly = "red_diamond_fly";
            public const string GreenDiamondFly = "green_diamond_fly";
            public const string PrizeVaultAnimId = "your_prize_vault_anim";
            public const string VaultPatternId = "item_{0}";
            public const string PickerTimer = "auto_picker_items";
            public const string PickerTimerBackground = "timer_bg_anim_items";
            public const string PickerTimerTxt = "auto_picker_items_timer_txt";

            public const string DiamondFlyPattern = "{0}_diamond_fly";
            public const string SoundBoosterAppeared = "booster_revealed";
            public const string SoundBoosterFly = "booster_fly_collected";
            public const string StartPrizeId = "prize_txt";

            public const string FlySafeId = "fly_safe";
            public const string FlyItemsObjectId = "fly_items";
            public const string SavedPrizeVaultId = "prize_vault_anim";
            public const string FlyVaultPinCenter = "pin_0";
            public const string VaultPinCenter = "item_pin_{0}";
            public const string MultiplierPinCenter = "multiplier_pin_{0}";
            public const string MultiplierPatternId = "multiplier_{0}";
            public const string FirstPickerPopupId = "picker_pop_up";
            public const string FirstPopupUserNameId = "picker_pop_up/user_name";
            public const string FirstPopupUserNameTxtId = "dialog_user_name_txt";
            public const string FirstPopupPickerAvatarHolder = "item_player";
            public const string RegularPickerPopup = "regular_picker_popup";
            public const string RegularPickerPopupPicks = "regular_picker_popup/picks_txt";
            public const string RegularPickerPopupPlayerImg = "regular_picker_popup/item_player";
            public const string FlyingLightToMultiplier = "safe_particles_fly_0";
            public const string SavedVaultHolderId = "selected_items";
            public const string VaultMultiplierPattern = "item_{0}/multiplier_txt";
            public const string MultiplierTxtPattern = "multiplier_{0}/multiplier_txt";

            public const string VaultSelectionSound = "safe_selection";
            public const string VaultFliesDownSound = "safe_flies_down";
            public const string VaultOpeningSound = "safe_opening";
            public const string DiamondTooltips = "offers_diamond_pop_ups";
            public const string PickNowPopup = "pick_now_pop_up";

            public const string MultiplierUpdateSound = "high_low_booster_updates";


            /// <summary>
            /// The bracketed entries such as "item_[0..23]" are literal strings standing for the
            /// per-id objects, not expanded ids. Patterns such as DiamondFlyPattern appear
            /// unformatted.
            /// </summary>
            public static string[] GetAll()
            {
                return new[]
                {
                    MultiplierUpdateSound,
                    PickNowPopup,
                    DiamondTooltips,
                    VoiceOverId, VoiceOverCheersSound,
                    VoiceOverBooingSound, SoundMultiplierFly,
                    PickerPopupRoundTxt,
                    PickerPopupLastRound,
                    BlueDiamondPanel,
                    RedDiamondPanel,
                    GreenDiamondPanel,
                    BlueDiamondPanelPin,
                    RedDiamondPanelPin,
                    GreenDiamondPanelPin,
                    BlueDiamondFly,
                    RedDiamondFly,
                    GreenDiamondFly,
                    PrizeVaultAnimId,
                    "item_[0..23]",
                    StartPrizeId,
                    PickerTimer,
                    PickerTimerBackground,
                    PickerTimerTxt,
                    SoundBoosterAppeared,
                    SoundBoosterFly,
                    DiamondFlyPattern,
                    FlySafeId,
                    FlyItemsObjectId,
                    SavedPrizeVaultId,
                    FlyVaultPinCenter,
                    "item_pin_[0..23]",
                    "multiplier_pin_[0..23]",
                    "multiplier_[0..23]",
                    FirstPickerPopupId,
                    FirstPopupUserNameId,
                    FirstPopupUserNameTxtId,
                    FirstPopupPickerAvatarHolder,
                    RegularPickerPopup,
                    RegularPickerPopupPicks,
                    RegularPickerPopupPlayerImg,
                    FlyingLightToMultiplier,
                    SavedVaultHolderId,
                    "item_[0..23]/multiplier_txt",
                    "multiplier_[0..23]/multiplier_txt",
                    VaultSelectionSound,
                    VaultFliesDownSound,
                    VaultOpeningSound
                };
            }
        }

        /// <summary>
        /// The durations and delays are in whatever unit the builder's Delay and
        /// MoveToObjectWithDuration calls take. FlyAngleOffset is added when a flying object is
        /// aimed at its target.
        /// </summary>
        public static class Constants
        {
            public const float FlyAngleOffset = 180f;
            public const int PrizeVaultAnimDuration = 1000;
            public const int BoosterFlyDuration = 500;
            public const int MultiplierFlyDuration = 350;
            public const int VaultFlyDuration = 583;
            public const int DelayBeforeVaultsOpening = 1000;
            
            /// <summary>
            /// Multiplier ids below 5 trigger the cheering voice-over and ids above 18 the booing
            /// one. Ids from 5 to 18 trigger neither.
            /// </summary>
            public const int VoiceOverWooThreshold = 5;
            public const int VoiceOverOhNoThreshold = 18;
        }
    }
}
