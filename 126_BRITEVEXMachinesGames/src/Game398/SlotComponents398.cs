/*
 * Assembles the component setup for this slot game on top of the data-driven feature-bet defaults.
 * Register starts from the base registration, appends extra components and swaps several default
 * types for game-specific or shared alternatives. Configure then attaches setup callbacks to
 * components by type. Several of those callbacks target types that are present only because
 * Register put them in place, such as the custom-path free-spin popups, PrinceNInRowPopupComponent
 * and PrinceFakeReelsIconEnumeratorComponent, so the two methods must be edited together. Icon
 * ids, jackpot names and comparer groups come mostly from PrinceConstant, though the jackpot
 * feature set repeats some of them as literals.
 */
namespace BRITEVEX.Machines.Games.Game398
{
    internal class SlotComponents398 : BRITEVEX.Machines.Slots.Info.FeatureBet.DataDrivenDefaultSlotWithFeatureBetComponents
    {
        public SlotComponents398(BRITEVEX.Machines.Slots.ComponentFactory controllerContext, BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext = null) : 
            base(controllerContext, slotContext)
        {
            return;
        }
        
        protected override void Register()
        {
            // The Append and Replace calls below run after base.Register and work on what the base
            // registration produced.
            base.Register();
            this.Append(typeof(BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Anticipation.OnlySound.SoundAnticipationComponent));
            // The jackpot indicator is appended with a callback that passes JackpotIds and
            // IndicatorsName together, keeping id i paired with txt_jackpot_i. Both arrays hold
            // four entries.
            this.Append<BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted.JackpotIndicationComponentOld>(
                new System.Action<
                    BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted.JackpotIndicationComponentOld>(
                    (BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted.JackpotIndicationComponentOld 
                    c) =>
                    {
                        c.Configure(BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.JackpotIds, 
                            BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.IndicatorsName);
                        return;
                    }));
            this.Append(typeof(BRITEVEX.Machines.Slots.Games.Common.CustomPopupRootComponent));
            // Each of the four data-driven animation components, for regular spins, scatter, bonus
            // and free spins, is swapped for a Prince counterpart, and the reels-action data
            // builder is swapped the same way. Every Replace in this method passes false as its
            // third argument.
            this.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents.PrinceRegularSpinAnimationComponent), false);
            this.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents.PrinceScatterAnimationComponent), false);
            this.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents.PrinceBonusAnimationComponent), false);
            this.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents.PrinceFreeSpinsAnimationComponent), false);
            this.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.ReelsActions.PrinceReelsActionDataBuilderComponent), false);
            // The start and end free-spin popups become custom-path components. Their popup paths
            // are set only in Configure, so these two swaps and those callbacks belong together.
            this.Replace(typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.DefaultStartFreespinPopupComponent), 
                typeof(BRITEVEX.Machines.Slots.Games.Common.CustomPathStartFreespinsPopupComponent), false);
            this.Replace(typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinPopupComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.FreeSpins.PrinceCustomPathEndFreespinsPopupComponent), false);
            // The free-spin indicator and the free-spin background switch to the fixed variants as
            // a pair.
            this.Replace(typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent), 
                typeof(BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator.FixedFreeSpinsIndicatorComponent), 
                false);
            this.Replace(typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsBackgroundComponent), 
                typeof(BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator.FixedFreeSpinsBackgroundComponent), 
                false);
            // Background sound for free spins, background sound for auto spins and a welcome sound
            // are appended as three separate components.
            this.Append(typeof(BRITEVEX.Machines.Slots.Components.Sounds.OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            this.Append(typeof(BRITEVEX.Machines.Slots.Components.Sounds.AutoSpinsBackgroundSoundWithStatesComponent));
            this.Append(typeof(BRITEVEX.Machines.Slots.Components.WelcomeSoundComponent));
            this.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds.PostponedEmotionSoundsComponent), 
                typeof(BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds.PostponedCustomEmotionSoundsComponent), 
                false);
            // The callback parameter is the bottom panel component itself, not a factory. It is
            // cast to FaceliftBottomPanelComponent to set PresenterFactory, so
            // FaceliftBottomPanelComponentOld must stay castable to that type, or the cast throws
            // InvalidCastException.
            this.Replace<BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent, BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponentOld>(
                (BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponentOld factory) =>
            {
                ((BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponent)factory).PresenterFactory = 
                    new BRITEVEX.Machines.Games.Game398.Slot.BottomPanel.PrinceFaceliftBottomPanelPresenterFactory();
                return;
            }, false);
            // Fake-reel icon enumeration uses the Prince component, whose FakeReelsConfig is
            // assigned in Configure.
            this.Replace(typeof(BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.FakeReels.PrinceFakeReelsIconEnumeratorComponent), 
                false);
            // The N-in-row popup is swapped for PrinceNInRowPopupComponent, which accepts draws
            // made only of wild icons. Configure also stops this popup from showing during free
            // spins.
            this.Replace(typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.NInRowPopupComponent), 
                typeof(BRITEVEX.Machines.Games.Game398.Slot.PrinceNInRowPopupComponent), false);
            return;
        }
        
        protected override void Configure()
        {
            // The base configuration runs first. Each callback registered afterwards receives the
            // component instance of its type.
            base.Configure();
            // Gives the feature builder six feature sets and makes it also analyze on
            // BonusGameEndedEvent. The fly-icon, sticky-icons and roaming-wild sets share the
            // single RoamingWildMultipliersMap instance, so in all three, wild ids 2, 19, 20 and
            // 21 map to 1, 2, 3 and 4. The fly set also takes FlyIcons, FlyFreeSpinModes and the
            // pattern "{0}". The jackpot set rebuilds ids 0 to 3 and the names txt_jackpot_0 to
            // txt_jackpot_3 as literals, so they match JackpotIds and IndicatorsName only if kept
            // in step by hand.
            this.Configure<BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponent>(
                new System.Action<BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponent>(
                    (BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponent c) =>
                    {
                        ((BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase)c).WithFeatureSets(
                            new BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore[]
                            {
                                new BRITEVEX.Machines.Games.Game398.Slot.WinLines.PrinceWinLinesFeatureSet(),
                                new BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon.PrinceFlyIconFeatureSet(BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.FlyIcons, 
                                    BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.FlyFreeSpinModes, 
                                    BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.RoamingWildMultipliersMap, 
                                    "{0}", null, null),
                                new BRITEVEX.Machines.Games.Game398.Slot.StickyFeature.PrinceStickyIconsFeatureSet(BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.RoamingWildMultipliersMap),
                                new BRITEVEX.Machines.Games.Game398.Slot.RoamingWild.PrinceRoamingWildFeatureSet(BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.RoamingWildMultipliersMap, 0),
                                new BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted.JackpotIndicationFeatureSetOld(1800, 
                                    new int[] { 0, 1, 2, 3 }, 
                                    new string[] 
                                    {
                                        string.Format("txt_jackpot_{0}", 0),
                                        string.Format("txt_jackpot_{0}", 1),
                                        string.Format("txt_jackpot_{0}", 2),
                                        string.Format("txt_jackpot_{0}", 3)
                                    }), 
                                new BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets.SoundAnticipationFeatureSet(
                                    new BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipationBaseTypeConfig
                                    {
                                        TargetIconIds = new System.Collections.Generic.List<int>(){ 1 },
                                        PossibleIconsAmountPerReels = new System.Collections.Generic.List<int>(){ 1, 1, 1, 1, 1 },
                                        GameFieldId = 0,
                                        AnticipatorId = 1,
                                        IconsNumForWin = 3,
                                        IconsMinNumForAnticipation = 1
                                    }, 
                                    new System.Collections.Generic.List<BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel>()
                                    { new BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel
                                    { GameFieldIndex = 0, ReelsAmount = 5 } })
                            });
                        ((BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponentBase)c).WithAnalyzeOnEvents(new string[] { "BonusGameEndedEvent" });
                        // The anticipation config above lists one possible icon per reel across
                        // five entries, matching the single geometry model with ReelsAmount 5 on
                        // game field 0, so a change in reel count must update both lists. It
                        // targets icon id 1, with IconsNumForWin 3 and IconsMinNumForAnticipation
                        // 1.
                        return;
                    }));
            // This callback targets CustomPathStartFreespinsPopupComponent, which is present only
            // through the Replace in Register. It sets one path for the first start and a separate
            // path for a retrigger.
            this.Configure<BRITEVEX.Machines.Slots.Games.Common.CustomPathStartFreespinsPopupComponent>(
                new System.Action<BRITEVEX.Machines.Slots.Games.Common.CustomPathStartFreespinsPopupComponent>(
                    (BRITEVEX.Machines.Slots.Games.Common.CustomPathStartFreespinsPopupComponent c) =>
                    {
                        c.SetStartPopupPath("slot/popups/freespins/start.object");
                        c.SetRetriggerPopupPath("slot/popups/freespins/retrigger.object");
                        return;
                    }));
            // The end popup is set up the same way, with separate paths for the win and lose
            // outcomes.
            this.Configure<BRITEVEX.Machines.Games.Game398.Slot.FreeSpins.PrinceCustomPathEndFreespinsPopupComponent>(
                new System.Action<BRITEVEX.Machines.Games.Game398.Slot.FreeSpins.PrinceCustomPathEndFreespinsPopupComponent>(
                    (BRITEVEX.Machines.Games.Game398.Slot.FreeSpins.PrinceCustomPathEndFreespinsPopupComponent c) =>
                    {
                        c.SetWinPopupPath("slot/popups/freespins/win.object");
                        c.SetLosePopupPath("slot/popups/freespins/lose.object");
                        return;
                    }));
            // ShowDuringFreeSpins is set through the XInRowPopupComponentBase view of the
            // component, which keeps the N-in-row popup hidden while free spins run.
            this.Configure<BRITEVEX.Machines.Games.Game398.Slot.PrinceNInRowPopupComponent>(
                new System.Action<BRITEVEX.Machines.Games.Game398.Slot.PrinceNInRowPopupComponent>(
                    (BRITEVEX.Machines.Games.Game398.Slot.PrinceNInRowPopupComponent c) =>
                    {
                        ((BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.XInRowPopupComponentBase)c).ShowDuringFreeSpins = false;
                        return;
                    }));
            // FakeReelsConfig is assigned through the DefaultFakeReelsIconEnumeratorComponent base
            // type. It combines a reels-config provider using InvertedReelsOrderRule with the
            // default rules, reel-set and rules-chain builders, ReelsModeType.None, and null for
            // the last two arguments.
            this.Configure<BRITEVEX.Machines.Games.Game398.Slot.FakeReels.PrinceFakeReelsIconEnumeratorComponent>(
                new System.Action<BRITEVEX.Machines.Games.Game398.Slot.FakeReels.PrinceFakeReelsIconEnumeratorComponent>(
                    (BRITEVEX.Machines.Games.Game398.Slot.FakeReels.PrinceFakeReelsIconEnumeratorComponent c) =>
                    {
                        ((BRITEVEX.Machines.Slots.Components.FakeReels.DefaultFakeReelsIconEnumeratorComponent)c).Config = 
                            new BRITEVEX.Machines.Slots.Components.FakeReels.Config.FakeReelsConfig(
                                new BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ReelsConfigProvider(
                                    new BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.InvertedReelsOrderRule()), 
                                new BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.DefaultRulesConfigProvider(), 
                                new BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders.DefaultReelSetBuilder(), 
                                new BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.DefaultRulesChainBuilder(), 
                                BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType.None, null, null);
                        return;
                    }));
            this.Configure<BRITEVEX.Machines.Slots.Components.PayTable.DefaultPayTableComponent>(
                new System.Action<BRITEVEX.Machines.Slots.Components.PayTable.DefaultPayTableComponent>(
                    (BRITEVEX.Machines.Slots.Components.PayTable.DefaultPayTableComponent c) =>
                    {
                        c.UseGlobalViewContext = true;
                        return;
                    }));
            // Each icon render component gets its own GroupIconComparerFactory, but both are built
            // over the same IconComparerInfos array. Icon draw-order groups are therefore changed
            // in PrinceConstant for both components at once.
            this.Configure<BRITEVEX.Machines.Slots.Components.IconRenderObjectComponent>(
                new System.Action<BRITEVEX.Machines.Slots.Components.IconRenderObjectComponent>(
                    (BRITEVEX.Machines.Slots.Components.IconRenderObjectComponent c) =>
                    {
                        c.SetIconComparerFactory(
                            new BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory(
                                BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.IconComparerInfos));
                        return;
                    }));
            // Keep this matching the callback above so that animated and static icon rendering use
            // the same grouping.
            this.Configure<BRITEVEX.Machines.Slots.Components.AnimIconRenderObjectComponent>(
                new System.Action<BRITEVEX.Machines.Slots.Components.AnimIconRenderObjectComponent>(
                    (BRITEVEX.Machines.Slots.Components.AnimIconRenderObjectComponent c) =>
                    {
                        c.SetIconComparerFactory(
                            new BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory(
                                BRITEVEX.Machines.Games.Game398.Slot.PrinceConstant.IconComparerInfos));
                        return;
                    }));
            return;
        }
    }
}
