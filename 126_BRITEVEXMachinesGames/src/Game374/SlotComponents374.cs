/*
 * Builds the component list for game 374 on top of the data-driven defaults. Configure appends two
 * sound components and uses Replace to swap many default components for Medusa or shared custom
 * versions. It then adjusts settings through Configure callbacks. Callbacks for swapped components
 * name the replacement type, as with MedusaFreeSpinsAnimationComponent and
 * MedusaReelsActionDataBuilderComponent. Icon ids come from MedusaConstants, so the free spins,
 * reel action and icon enumerator components agree on them.
 */
using Autofac;
using BRITEVEX.Machines.Games.Game374.Slot;
using BRITEVEX.Machines.Games.Game374.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game374.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game374.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game374.Slot.WinLines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Builders;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BusyIndicators;
using BRITEVEX.Machines.Slots.Components.CustomWinPopup;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FreeSpinsAnimation;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.LobbyPopupsClasses;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.SplittedInSideBarShare;
using BRITEVEX.Machines.Slots.Feature;
using BRITEVEX.Machines.Slots.Games.Common.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.DynamicBetBehaviors;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelStopObserving;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.Abstract;
using BRITEVEX.Machines.Slots.MachinesAudio;
using BRITEVEX.Machines.Slots.SmCore.Logic;
using BRITEVEX.Machines.Slots.VipLeveling;

namespace BRITEVEX.Machines.Games.Game374
{
	class SlotComponents374 : DataDrivenDefaultSlotComponents
	{
		public SlotComponents374(ComponentFactory controllerContext, BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext)
			: base(controllerContext, slotContext)
		{
		}

		protected override void Configure()
		{
			// These are appended on top of the inherited components, and none of them replaces an
			// existing one.
			Append(typeof(WelcomeSoundComponent));
			Append(typeof(MedusaFreeSpinsSoundComponent));

			Configure<FeatureBuilderComponent>(c =>
			{
				c.WithFeatureSets(new MedusaWinLinesFeatureSet(2));
			});

			// The replacement receives the frozen Medusa icon, the highest icon and the sound
			// indexes in the next callback.
			Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(MedusaFreeSpinsAnimationComponent));
			

			Configure<MedusaFreeSpinsAnimationComponent>(c =>
			{
				c.FrozenMedusaIcon = MedusaConstants.FrozenMedusaIcon;
				// 13, 14 and 15 are the LowestFrozenIcon to HighestFrozenIcon values from
				// MedusaConstants, written out as literals.
				c.IconSoundIndexes = new int[] { 13, 14, 15 };
				c.HighestIcon = MedusaConstants.HighestIcon;
			});

			Replace(typeof(ReelSoundModelComponent), typeof(MedusaReelSoundModelComponent));

			Replace(typeof(ReelsActionDataBuilderComponent), typeof(MedusaReelsActionDataBuilderComponent));
			Configure<MedusaReelsActionDataBuilderComponent>(c =>
			{
				// Without this the builder's ScatterIcon stays 0, and its scatter column checks
				// would compare every icon against 0.
				c.ScatterIcon = MedusaConstants.ScatterIcon;
			});

			Replace(typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorComponent));
			Replace(typeof(DefaultStartFreespinPopupComponent), typeof(SeparatedStartFreespinsPopupComponent));

			Configure<IconRenderObjectComponent>(c =>
			{
				// Uses the single scatter-only comparer group declared in MedusaConstants.
				c.SetIconComparerFactory(new GroupIconComparerFactory(MedusaConstants.IconComparerInfos));
			});

			Replace(typeof(MegaWinPopupComponent), typeof(CustomWinPopupComponent));

			Replace(typeof(DefaultBottomPanelComponent), typeof(FaceLiftWithFeatureEventBottomPanelComponent));

			Configure<FaceLiftWithFeatureEventBottomPanelComponent>(c =>
			{
				// The bottom panel replacement gets a Medusa-specific presenter factory.
				c.PresenterFactory = new MedusaFaceliftBottomPanelPresenterFactory();
			});

			Replace(typeof(EndFreespinPopupComponent), typeof(ShareEndFreespinPopupComponent));

			Replace(typeof(IconModelComponent), typeof(DividedIconModelComponent));

			Configure<NInRowPopupComponent>(c =>
			{
				// The N-in-row popup stays in the list but is suppressed on big wins and during
				// free spins.
				c.ShowOnBigWins = false;
				c.ShowDuringFreeSpins = false;
			});

			Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));
			Replace(typeof(AnticipatorActivatorComponent), typeof(Slots.Components.ReferenceAnticipators.ReferenceAnticipatorsActivatorComponent));

			Replace(typeof(ReelsActionSourceComponent), typeof(MedusaReelsActionSourceComponent));

			// This Replace overload swaps in MedusaIconEnumeratorComponent and configures it in
			// the same call.
			Replace<IconEnumeratorComponent, MedusaIconEnumeratorComponent>(c =>
			{
				// Fake reels use an inverted reel order rule, the default reel set and rules chain
				// builders, and ReelsModeType.Debug.
				c.Config = new FakeReelsConfig
				(
					new ReelsConfigProvider(new InvertedReelsOrderRule()),
					new MedusaRulesConfigProvider(1),
					new DefaultReelSetBuilder(),
					new DefaultRulesChainBuilder(),
					ReelsModeType.Debug
				);

				// Regular icons span 3 to 12, with 1 as the scatter. The wild icon 2 and the
				// frozen icons 13 to 15 are not passed here.
				c.LowestRegularIcon = MedusaConstants.LowestRegularIcon;
				c.HighestRegularIcon = MedusaConstants.HighestRegularIcon;
				c.ScatterIcon = MedusaConstants.ScatterIcon;
			});
		}
	}
}
