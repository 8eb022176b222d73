/*
 * Builds the booster sequence on each server response and keeps track of which booster type and
 * popup it has shown, so later calls can hide them. When a booster is applied, the steps run in a
 * set order: hide the previous booster type, fill the offer history and booster person, play the
 * booster sound, show the popup, animate the multipliers for that type, animate the new offer,
 * then wait. Multiplier changes are passed to the shared SlotoBossVaultsPickingAnimationBuilder.
 * The shown-booster state is also cleared at the start of an offer-choosing round.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossBoostersAnimationBuilder : SlotoBossAnimationBuilderBase
    {
        private readonly SlotoBossVaultsPickingAnimationBuilder _vaultsPicking;
        /// <summary>
        /// Holds the booster type whose state is on screen, or None; HideBoosterIfShown reads it to
        /// build the matching "_hide" state.
        /// </summary>
        private SlotoBossBoosterType _shownBooster;
        /// <summary>
        /// Set when the popup-show step is added to the builder, not when that animation plays.
        /// </summary>
        private bool _boosterPopupIsShown;

        public SlotoBossBoostersAnimationBuilder(SlotoBossVaultsPickingAnimationBuilder vaultsPicking)
        {
            _vaultsPicking = vaultsPicking;
        }

        public void BuildResponseAnimation(SlotoBossData data, IAnimationBuilder builder)
        {
            if (data.AppliedBoosterType != SlotoBossBoosterType.None)
            {
                HideBoosterIfShown(builder);
                SetPopupData(data, builder);
                PlayBoosterSound(data.AppliedBoosterType, builder);
                ShowBoosterPopup(builder);
                AnimateBoosterApplying(data, builder);
                UpdateOfferAnimation(data.Offer, builder);
                // This wait comes after the offer animation, so the popup stays on screen for that
                // long before later steps run.
                builder.General.Delay(Constants.BoosterBeforeHideDelay);
            }

            // Checked on its own, so a response can both apply a booster and start an
            // offer-choosing round; in that case the booster type shown a moment earlier is hidden
            // again.
            if (data.IsStartOfferChoosingRound)
            {
                HideBoosterIfShown(builder);
            }
        }

        public void HideBoosterPopupIfShown(IAnimationBuilder builder)
        {
            if (_boosterPopupIsShown)
            {
                builder.State.ChangeState(Objects.BoostersPopupId, States.BoosterPopupDefaultState, false);
            }

            // Cleared even when nothing was shown, so repeated calls only reset the popup once.
            _boosterPopupIsShown = false;
        }

        public void UpdateMyOffer(int offer, IAnimationBuilder builder)
        {
            // The offer is shown in multiplier form, e.g. 3 becomes "x3".
            builder.Text.ChangeText(Objects.BoostersPopupMyOfferTxt, MultiplierFormatter.Format(offer));
        }

        private void SetPopupData(SlotoBossData data, IAnimationBuilder builder)
        {
            UpdateOfferHistory(data.OfferHistory, builder);
            SetupBoosterPerson(data.AppliedBoosterType, builder);
        }

        private void UpdateOfferHistory(int[] offerHistory, IAnimationBuilder builder)
        {
            // The state name carries the count, e.g. three past offers give "previous_offer_3",
            // and their texts go to fields with indexes 0 to 2.
            builder.State.ChangeState(Objects.OfferHistory, string.Format(States.OfferHistoryStatePattern, offerHistory.Length), false);
            offerHistory.Each((offer, index) =>
            {
                builder.Text.ChangeText(string.Format(Objects.PreviousOfferTxtPattern, index), MultiplierFormatter.Format(offer));
            });
        }

        private static void PlayBoosterSound(SlotoBossBoosterType type, IAnimationBuilder builder)
        {
            // The dictionary indexer needs a key for the type; only Red, Blue and Green are
            // present, and this is reached only when the applied type is not None.
            builder.Sound.PlaySound(Objects.BoosterSoundMap[type]);
        }

        private void ShowBoosterPopup(IAnimationBuilder builder)
        {
            // Inside the parallel group the popup appears after the delay while the following
            // steps go on without waiting for it.
            builder.Group.Parallel(() =>
            {
                builder
                    .General.Delay(Constants.BoosterAppearDelay)
                    .State.ChangeState(Objects.BoostersPopupId, States.BoostersPopupShowState, false);
            });
            _boosterPopupIsShown = true;
        }

        private void AnimateBoosterApplying(SlotoBossData data, IAnimationBuilder builder)
        {
            // Blue replaces multipliers one by one, Red plays its sound, starts the panel
            // animation and updates multipliers in a staggered way; any other type adds no
            // multiplier animation here.
            switch (data.AppliedBoosterType)
            {
                case SlotoBossBoosterType.Blue:
                    ReplaceMultipliers(data, builder);
                    break;
                case SlotoBossBoosterType.Red:
                    builder.Sound.PlaySound(Objects.RedFoxBoosterUpdateSound);
                    builder.State.ChangeState(Objects.MultiplierPanelRedBoosterAnim, States.MultiplierPanelRedBoosterAnimState, false);
                    UpdateMultipliers(data.ChangedMultipliers, builder);
                    break;
            }
        }

        private void UpdateOfferAnimation(int offer, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                builder.Sound.PlaySound(Objects.BoosterUpdateSound);
                // The sound, the wait on the offer text animation and the delayed text change run
                // side by side, so the new offer text is set partway through that animation.
                builder.State.WaitState(Objects.BoosterOfferTxtAnim, States.BoosterOfferAnimState);

                builder.Group.Series(() =>
                {
                    builder.General.Delay(Constants.UpdateMyOfferDelay);
                    UpdateMyOffer(offer, builder);
                });
            });
        }

        private void HideBoosterIfShown(IAnimationBuilder builder)
        {
            if (_shownBooster != SlotoBossBoosterType.None)
            {
                // The hide state is the type's state plus "_hide", e.g. Red gives "foxy_red_hide".
                builder.State.ChangeState(Objects.BoostersTypesId, States.BoosterTypeStateMap[_shownBooster] + "_hide", false);
            }

            _shownBooster = SlotoBossBoosterType.None;
        }

        private void SetupBoosterPerson(SlotoBossBoosterType boosterType, IAnimationBuilder builder)
        {
            // Both lookups need the type as a key, so None here would throw.
            builder.State.ChangeState(Objects.BoostersPersonMap[boosterType], States.BoostersPersonDefaultState, false);
            builder.State.ChangeState(Objects.BoostersTypesId, States.BoosterTypeStateMap[boosterType], false);
            _shownBooster = boosterType;
        }

        private void ReplaceMultipliers(SlotoBossData data, IAnimationBuilder builder)
        {
            // Replacements are added in ascending Id order, whatever order the data holds them in.
            data.ChangedMultipliers.OrderBy(m => m.Id).Each(m => { _vaultsPicking.AnimateMultiplierReplacing(m, builder); });
        }

        private void UpdateMultipliers(SlotoBossMultiplier[] multipliers, IAnimationBuilder builder)
        {
            // All updates share one parallel group; the stagger comes only from each item's own
            // delay.
            builder.Group.Parallel(() => { multipliers.Each(m => { UpdateMultiplier(m, builder); }); });
        }

        private void UpdateMultiplier(SlotoBossMultiplier multiplier, IAnimationBuilder builder)
        {
            // The delay repeats every 12 ids: Id 14 gives 14 % 12 = 2, times 100, so 200; Id 2
            // gets the same delay.
            var delay = multiplier.Id % 12 * Constants.RedBoosterMultiplierDeltaDelay;
            builder.Group.Series(() =>
            {
                builder.General.Delay(delay);
                _vaultsPicking.UpdateMultiplier(multiplier, builder);
            });
        }
        
        public static class Objects
        {
            public const string BoosterUpdateSound = "booster";
            public const string RedFoxBoosterUpdateSound = "red_fox_booster_updates";
            public const string BoostersTypesId = "boosters";
            public const string BoostersPopupId = "boosters_anim";
            public const string OfferHistory = "boosters_anim/previous_offer";
            public const string PreviousOfferTxtPattern = "boosters_anim/previous_offers_txt_{0}";
            public const string BoosterOfferTxtAnim = "boosters_anim/booster_offer_txt_anim";
            public const string MultiplierPanelRedBoosterAnim = "red_booster_multipler_anim";
            public const string BoostersPopupMyOfferTxt = "boosters_anim/booster_offer_txt";

            private const string ControllerBoosterId = "Controller";
            private const string ColumboBoosterId = "Columbo";
            private const string FoxyRedBoosterId = "Foxy_Red";

            /// <summary>
            /// Lists the resource names this builder uses, with the numbered text fields and sounds
            /// given as range patterns instead of single names.
            /// </summary>
            public static string[] GetAll()
            {
                return new[]
                {
                    BoosterUpdateSound, RedFoxBoosterUpdateSound, OfferHistory, BoostersPopupMyOfferTxt, ControllerBoosterId, ColumboBoosterId, FoxyRedBoosterId, BoosterOfferTxtAnim,
                    MultiplierPanelRedBoosterAnim, BoostersTypesId, BoostersPopupId, "boosters_anim/previous_offers_txt_[0..4]", "booster_[1..3]_sound"
                };
            }

            public static Dictionary<SlotoBossBoosterType, string> BoosterSoundMap = new Dictionary<SlotoBossBoosterType, string>()
            {
                {SlotoBossBoosterType.Red, "booster_1_sound"},
                {SlotoBossBoosterType.Blue, "booster_2_sound"},
                {SlotoBossBoosterType.Green, "booster_3_sound"}
            };

            /// <summary>
            /// Maps each booster type to the person object whose state SetupBoosterPerson resets.
            /// </summary>
            public static Dictionary<SlotoBossBoosterType, string> BoostersPersonMap = new Dictionary<SlotoBossBoosterType, string>()
            {
                {SlotoBossBoosterType.Blue, ControllerBoosterId},
                {SlotoBossBoosterType.Green, ColumboBoosterId},
                {SlotoBossBoosterType.Red, FoxyRedBoosterId}
            };
        }
        
        public static class States
        {
            public const string OfferHistoryStatePattern = "previous_offer_{0}";
            public const string BoostersPersonDefaultState = "default";
            public const string MultiplierPanelRedBoosterAnimState = "show_multipler_anim";
            public const string BoosterPopupDefaultState = "default";
            public const string BoostersPopupShowState = "show_boosters";
            public const string BoosterOfferAnimState = "my_ofer_anim";

            /// <summary>
            /// These base state names also build the "_hide" states in HideBoosterIfShown.
            /// </summary>
            public static Dictionary<SlotoBossBoosterType, string> BoosterTypeStateMap = new Dictionary<SlotoBossBoosterType, string>()
            {
                {SlotoBossBoosterType.Blue, "Controller"},
                {SlotoBossBoosterType.Green, "Columbo"},
                {SlotoBossBoosterType.Red, "foxy_red"}
            };
        }

        /// <summary>
        /// Delay amounts passed to builder.General.Delay, in whatever unit it takes.
        /// </summary>
        private static class Constants
        {
            public const int BoosterAppearDelay = 2000;
            public const int BoosterBeforeHideDelay = 2000;
            public const int RedBoosterMultiplierDeltaDelay = 100;
            public const int UpdateMyOfferDelay = 500;
        }
    }
}
