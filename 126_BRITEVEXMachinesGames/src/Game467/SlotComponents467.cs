/*
 * Component registration for game 467, layered on game 435's setup. Register appends the
 * bonus-game reward, two detectors, storage and the manager, and swaps in game-specific spin and
 * free-spins animations and background sound. Configure limits detection to "HeadsOrTails" and
 * turns off starting bonuses by guid. The bottom panel and merits registrations override the base
 * ones, and GetSegmentationId supplies the game's segmentation key.
 */
using BRITEVEX.Machines.Games.Game435;
using BRITEVEX.Machines.Games.Game435.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game467.Slot.Animations;
using BRITEVEX.Machines.Games.Game467.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game467.Slot.Sounds;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;

namespace BRITEVEX.Machines.Games.Game467
{
    internal class SlotComponents467 : SlotComponents435
    {
        public SlotComponents467(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // The base registration runs first, so the appends and replacements below act on top
            // of it.
            base.Register();
            AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));

            // Both detectors are appended under the same IBonusGameDetector contract, so both stay
            // registered.
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));

            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            AppendAs(typeof(BonusGameManagerComponent), typeof(BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts.IFeature));

            Replace(typeof(DataDrivenRegularSpinAnimationComponent),
                    typeof(FlippinNaughtyRegularSpinAnimationComponent), false);

            // This replacement installs the free-spins component that locks the panel and starts
            // "BonusGameFeature".
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent),
                    typeof(FlippinNaughtyFreeSpinsAnimationComponent), false);

            // This swap brings in the background sound that reacts to the pause and resume ids
            // dispatched by the free-spins component.
            Replace(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent),
                    typeof(FlippinNaughtyFreeSpinsBackgroundSoundComponent), false);
        }

        protected override void Configure()
        {
            base.Configure();
            Configure<BonusGameSlotStartDetectorComponent>(c => c.SetBonusGameTypes("HeadsOrTails"));
            // With this flag set to false, the bonus manager does not start a bonus by its guid.
            Configure<BonusGameManagerComponent>(c => c.StartBonusByGuidIfPossible = false);
        }

        /// <summary>
        /// There is no base call, so MeritsComponent is the only merits registration made here.
        /// </summary>
        protected override void RegisterMerits()
        {
            Append(typeof(MeritsComponent));
        }

        /// <summary>
        /// There is no base call. The default panel is replaced first, and Configure then targets
        /// the new type that the replacement registered.
        /// </summary>
        protected override void RegisterBottomPanel()
        {
            Replace(typeof(BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent),
                    typeof(FlippinNaughtyBottomPanelComponent), false);

            Configure<FlippinNaughtyBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new SugarSevenFaceliftBottomPanelPresenterFactory(1024);
                c.UseLockControlManager = true;
            });
        }

        protected override void ConfigureMerits()
        {
            // The merits resource id is the game number, 467.
            Configure<MeritsComponent>(c => c.MeritsResourceId = 467);
        }

        protected override string GetSegmentationId()
        {
            return "SUPER_FLIP_467";
        }
    }
}
