/*
 * Sets up the component set for game 457 on top of the game 423 set. Register runs the base
 * registration, then adds the welcome sound and merits components and swaps in the RobinHood line
 * model, free spins animation and x-in-row popup. Configure then gives those components their
 * settings, feature sets, fake reels rules and popup paths. The free spins popup hooks override
 * the base ones without calling them, so they register and configure only the start and end popups
 * named here.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game423;
using BRITEVEX.Machines.Games.Game423.Slot.FreeSpinPopups;
using BRITEVEX.Machines.Games.Game457.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer;
using BRITEVEX.Machines.Games.Game457.Slot.FreeSpinPopups;
using BRITEVEX.Machines.Games.Game457.Slot.WinLine;
using BRITEVEX.Machines.Games.Game457.Slot.XInRowPopup;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.WinLine;

namespace BRITEVEX.Machines.Games.Game457
{
    class SlotComponents457 : SlotComponents423
    {
        /// <summary>
        /// Set from RobinHoodConstants in the constructor and handed to MeritsComponent in
        /// Configure.
        /// </summary>
        protected int MeritsResourceId;

        public SlotComponents457(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
            MeritsResourceId = RobinHoodConstants.MeritsResourceId;
        }

        protected override void Register()
        {
            // Runs before the appends and replaces below, so they are applied on top of the base
            // registration.
            base.Register();
            Append<WelcomeSoundComponent>();

            Replace<FortuneReelLineModelComponent, RobinHoodLineModelComponent>(false);
            Append<MeritsComponent>();
            Replace<Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent, Slot.Animations.RobinHoodFreeSpinsAnimationComponent>(true);

            Replace<XInRowPopupComponent, RobinHoodXInRowPopupComponent>(false);
        }

        protected override void RegisterFreeSpinsPopups()
        {
            // Does not call the base version, so these two popup replacements are the only ones
            // made for free spins.
            Replace<EndFreespinPopupComponent, MontezumaEndFreespinsPopupComponent>(false);
            Replace<DefaultStartFreespinPopupComponent, RobinHoodStartFreespinsPopupComponent>(false);
        }

        protected override void Configure()
        {
            base.Configure();
            Configure<MeritsComponent>(c => { c.MeritsResourceId = MeritsResourceId; });
            // Adds two feature sets. The first handles win lines using icon id 2. The second is
            // the free spin multiplier feature, given two lists of reel mode ids: the
            // 10-free-spins modes and the repeating modes, each for both the 2x5 and 3x5 layouts.
            Configure<FeatureBuilderComponent>(c => c.WithFeatureSets(
                new FortuneReelWinLinesFeatureSet(new DefaultIconsProvider(new[] { 2 }), new[] { 2 }),
                new RobinHoodFreeSpinMultiplayerFeatureSet(
                        new List<int> { (int)MontezumaReels.RobinHood2x5FreeSpinsReelMode_10FreeSpins, (int)MontezumaReels.RobinHood3x5FreeSpinsReelMode_10FreeSpins },
                        new List<int> { (int)MontezumaReels.RobinHood2x5FreeSpinsReelMode_Repeating, (int)MontezumaReels.RobinHood3x5FreeSpinsReelMode_Repeating }
                    )
            ));
            // Configures the popup type swapped in by the Replace in Register. It shows on big
            // wins but not during free spins, never shows for the scatter, wild and retrigger
            // icons listed, and remaps indices through ReplaceXInRowIconMapping.
            Configure<RobinHoodXInRowPopupComponent>(c =>
            {
                c.ShowOnBigWins = true;
                c.ShowDuringFreeSpins = false;

                c.DontShowForIcons = new[]
                {
                    (int) MontezumaIcons.Scatter,
                    (int) MontezumaIcons.Scatter_10,
                    (int) MontezumaIcons.Wild,
                    (int) MontezumaIcons.Retrigger
                };

                // Assigns the static dictionary by reference, so changing c.ReplaceMap would also
                // change RobinHoodConstants.ReplaceXInRowIconMapping.
                c.ReplaceMap = RobinHoodConstants.ReplaceXInRowIconMapping;
            });

            Configure<FortuneReelFakeReelsIconEnumeratorComponent>(c =>
            {
                // The fake reels use the FortuneReel reels config, rules built from
                // TallIconsMapping, and the default reel set and rules chain builders.
                c.Config = new FakeReelsConfig(
                    new FortuneReelReelsConfigProvider(),
                    new RobinHoodRulesConfigProvider(
                        RobinHoodConstants.TallIconsMapping
                    ),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder());
            });
        }

        /// <summary>
        /// Like RegisterFreeSpinsPopups, this does not call the base version. It turns on
        /// multiplier text for the start popup and sets its start and retrigger object paths.
        /// </summary>
        protected override void ConfigureFreeSpinsPopups()
        {
            Configure<RobinHoodStartFreespinsPopupComponent>(c =>
            {
                c.WithMultiplierText = true;

                c.SetStartPopupPath("slot/popups/freespins/start.object");
                c.SetRetriggerPopupsPath(
                    regularRetriggerPopupPath: "slot/popups/freespins/retrigger.object",
                    superRetriggerPopupPath: "slot/popups/freespins/superretrigger.object");
            });


            // The end popup has separate win and super win objects, plus a lose object.
            Configure<MontezumaEndFreespinsPopupComponent>(c =>
            {
                c.SetWinPopupsPath(
                    winPath: "slot/popups/freespins/win.object",
                    superWinPath: "slot/popups/freespins/superwin.object");

                c.SetLosePopupPath("slot/popups/freespins/lose.object");
            });
        }
    }
}
