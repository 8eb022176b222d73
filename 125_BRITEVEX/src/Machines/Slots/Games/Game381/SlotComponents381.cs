/*
 * Builds the component set for game 381 on top of DataDrivenDefaultSlotComponents, with all
 * changes made in the constructor through Configure, Replace, Append and AppendAs calls. The
 * feature builder receives six feature sets and its event trigger. Reel actions, anticipators,
 * icon rendering, icon models, the icon enumerator, popups, bottom panel, animations, balance,
 * sounds and end-of-bonus handling are swapped for game-specific types or extended. Several
 * SecretAgentConstants tables feed these settings. Configure calls for a replacement type come
 * after the Replace that brings it in, as with CustomPathStartFreespinsPopupComponent and
 * SecretAgentFaceliftBottomPanelComponent.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.ViewReelsIconTextReplacement;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior;
using BRITEVEX.Machines.Slots.Games.Game381.Slot;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.Anticipator;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.BonusEnd;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.Balance;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.EndSpin;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.Icons;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.IconReplacement;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.Nudging;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.StackWildMultiplier;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.Tooltip;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game381
{
    internal class SlotComponents381 : DataDrivenDefaultSlotComponents
    {
        public SlotComponents381(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
            this.Configure<FeatureBuilderComponent>(c =>
                {
                    // The nudging wild set and the icon replacement set both receive the same
                    // NudgingStickyWildIcons array, so an edit to it changes both features.
                    c.WithFeatureSets(new DefaultWinLinesFeatureSet(), new SecretAgentWildMultiplierFeatureSet(), new SecretAgentFlyCoinFeatureSet(), new SecretAgentProgressiveMeterFeatureSet(),
                                      new SecretAgentNudgingWildFeatureSet(SecretAgentConstants.NudgingStickyWildIcons), new SecretAgentIconReplacementFeatureSet(SecretAgentConstants.NudgingStickyWildIcons));

                    c.WithAnalyzeOnEvents("BonusGameEndedEvent");
                });

            // Icons 1 and 18 are written here as literals, as they are again in the icon model
            // setup and the NInRowPopup settings. Changing the scatter ids means updating each of
            // these places, since none of them reads SecretAgentConstants.
            Append<TwinkIconAnimatorOnStopReelComponent>(tkasc => tkasc.IconsToTwink = new[] {1, 18});
            Replace(typeof (ReelsActionSourceComponent), typeof (NextReelHighlightReelsActionSourceComponent));
            Replace(typeof (ReelsActionDataBuilderComponent), typeof (SecretAgentReelsActionDataBuilderComponent));
            Replace(typeof (AnticipatorActivatorComponent), typeof (SecretAgentAnticipatorsActivatorComponent));

            // Each render component gets its own GroupIconComparerFactory instance, but both are
            // built from the same IconComparerInfos array.
            this.Configure<IconRenderObjectComponent>(or => or.SetIconComparerFactory(new GroupIconComparerFactory(SecretAgentConstants.IconComparerInfos)));
            this.Configure<AnimIconRenderObjectComponent>(or => or.SetIconComparerFactory(new GroupIconComparerFactory(SecretAgentConstants.IconComparerInfos)));

            // ComplexIconModelFactory combines two parameters. The first wraps a per-reel factory
            // for icon 1, using the "scatter_{0}" name over CommonConstants.FiveReelsArray with
            // ScatterIconMapping, and carries ids 1 and 18. The second wraps
            // SymbolIconModelFactory with TallIconMapping and lists no ids. Each mapping table is
            // passed for both mapping arguments.
            this.Configure<DividedIconModelComponent>(dicp => dicp.SetIconModelFactory(
                new ComplexIconModelFactory(
                    new ComplexIconModelFactoryParam(
                        new MappedIconModelFactory(
                            new PerReelIconModelFactory(
                                new PerReelIconParam(1, "scatter_{0}", string.Empty, CommonConstants.FiveReelsArray)),
                            SecretAgentConstants.ScatterIconMapping, SecretAgentConstants.ScatterIconMapping),
                        1, 18),
                    new ComplexIconModelFactoryParam(
                        new MappedIconModelFactory(
                            new SymbolIconModelFactory(33, 2),
                            SecretAgentConstants.TallIconMapping, SecretAgentConstants.TallIconMapping)))));

            // The N-in-a-row popup is turned off during free spins and on big wins, and is never
            // shown for icons 1 and 18.
            this.Configure<NInRowPopupComponent>(c =>
            {
                c.ShowDuringFreeSpins = false;
                c.ShowOnBigWins = false;
                c.DontShowForIcons = new[] { 1, 18 };
            });

            Replace(typeof(ReelsActionDataBuilderComponent), typeof(SecretAgentReelsActionDataBuilderComponent));
            Replace(typeof(ReelConfigComponent), typeof(SymbolReelConfigComponent));
            // The fake reels config combines ReelsModeType.Regular and ReelsModeType.FreeSpin with
            // a bitwise OR, so the same configuration covers both modes. It reverses reel order
            // through InvertedReelsOrderRule and takes its rules from
            // SecretAgentRulesConfigProvider.
            this.Replace<IconEnumeratorComponent, SecretAgentIconEnumeratorComponent>(p => p.Config = new FakeReelsConfig(
                new ReelsConfigProvider(new InvertedReelsOrderRule()),
                new SecretAgentRulesConfigProvider(),
                new DefaultReelSetBuilder(),
                new DefaultRulesChainBuilder(),
                ReelsModeType.Regular | ReelsModeType.FreeSpin), false);
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(CustomPathStartFreespinsPopupComponent));
            this.Configure<CustomPathStartFreespinsPopupComponent>(sfp => sfp.SetStartPopupPath("slot/popups/freespins/start.object"));
            this.Replace<EndFreespinPopupComponent, CustomPathEndFreespinsPopupComponent>(c => c.SetWinPopupPath("slot/popups/freespins/win.object"), false);
            Replace(typeof (DefaultBottomPanelComponent), typeof (SecretAgentFaceliftBottomPanelComponent));
            // The presenter factory receives LinesCount, which is 40.
            this.Configure<SecretAgentFaceliftBottomPanelComponent>(c => c.PresenterFactory = new SecretAgentFaceliftBottomPanelPresenterFactory(SecretAgentConstants.LinesCount));
            Replace(typeof (DataDrivenRegularSpinAnimationComponentOld), typeof (SecretAgentRegularSpinAnimationComponent));
            Replace(typeof (DataDrivenFreeSpinsAnimationComponent), typeof (SecretAgentFreeSpinsAnimationComponent));
            Replace(typeof (DataDrivenScatterAnimationComponent), typeof (SecretAgentScatterAnimationComponent));
            Replace(typeof (DataDrivenBonusAnimationComponent), typeof (SecretAgentBonusAnimationComponent));
            Replace(typeof (EndSpinCompositeEventHandlerComponent), typeof (SecretAgentEventHandlerComponent));
            // SecretAgentConditionComponent is appended under the PostponedConditionComponent type
            // rather than its own.
            AppendAs(typeof (SecretAgentConditionComponent), typeof (PostponedConditionComponent));
            Replace(typeof (BalanceComponent), typeof (SecretAgentBalanceComponent));
            Append(typeof (ViewReelsIconTextReplacementComponent));
            // The fly coin icon, FlyCoinIconIndex (2), is linked to ReplaceFlyCoinIconIndex (15)
            // and formatted with CommonConstants.DollarAmountTemplate.
            this.Configure<ViewReelsIconTextReplacementComponent>(c =>
            {
                c.IconId = SecretAgentConstants.FlyCoinIconIndex;
                c.ReplaceIconId =
                    SecretAgentConstants.ReplaceFlyCoinIconIndex;
                c.FormatTemplate = CommonConstants.DollarAmountTemplate;
            });

            // SecretAgentTooltipComponent switches its touch area on the
            // ProgressiveMeterEnableEventId and ProgressiveMeterDisableEventId simple events.
            Append(typeof(SecretAgentTooltipComponent));

            Append(typeof(ProgressiveMeterDisableComponent));
            
            Append(typeof (WelcomeSoundComponent));
            Append(typeof (FreeSpinsSoundWithStatesComponent));
            
            Replace(typeof (EmotionsGameComponent), typeof (PostponedCustomEmotionSoundsComponent));

            Replace(typeof (EndBonusCompositeResponseEventHandler), typeof (SecretAgentEndBonusCompositeEventHandler));
        }
    }
}
