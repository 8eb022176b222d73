/*
 * Builds the component set for the Pearl Island slot by editing the default slot set in Configure.
 * Some default components are removed, and several Pearl Island, free-fall and no-win-lines
 * components are appended. Others are replaced with Pearl Island or free-fall versions. The
 * generic Replace and Configure calls also set properties on the replacement through a lambda.
 * SetAliases and AppendAs let a component be found under a second, more general type.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components;
using GameStateMachineComponent = BRITEVEX.Machines.Slots.Components.GameStateMachineComponent;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Game352.Slot;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.NoWinLinesSlot.Components;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextValueFormatter.Api;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.Machines.Slots.Games.Game352
{
    internal class SlotComponents352 : DefaultSlotComponents
    {
        public SlotComponents352([NotNull] ComponentFactory controllerContext, [NotNull] SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// Removals come first, and the appends and replacements after them build on that reduced
        /// set.
        /// </summary>
        protected override void Configure()
        {
            // The default action-plan builder and the N-in-row popup are taken out entirely and
            // get no replacement here.
            Remove(typeof(ActionPlanBuilderComponent));
            Remove(typeof(NInRowPopupComponent));

            Append(typeof(PearlIslandStartSlotPopupComponent));

            // Icons
            Replace(typeof(IconModelComponent), typeof(PearlIslandIconModelComponent));
            // The same pair is replaced again through the generic overload so the lambda can set
            // PerReelIcons. The single entry passes 1, the "scatter_{0}" name pattern, an empty
            // string and the scatter reels from PearlISlandConstants.
            Replace<IconModelComponent, PearlIslandIconModelComponent>(c => c.PerReelIcons = new[]
                                        { new PerReelIconParam(1, "scatter_{0}", string.Empty, PearlISlandConstants.ScatterReels) });

            // The reel engine and emotions component are swapped for free-fall versions, in line
            // with the free-fall popups, balance and recovery components below.
            Replace(typeof(ReelEngineComponent), typeof(FreeFallReelEngineComponent));
            Replace(typeof(EmotionsGameComponent), typeof(FreeFallEmotionsComponent));

            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(FreeFallSeparatedStartFreespinsPopupComponent));
            // The end-of-freespins popup computes its win amount with
            // FreeSpinWinAmountCalculator.CalculateDefault.
            Replace<EndFreespinPopupComponent, PearlIslandEndFreespinsPopupComponent>(c => c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault);

            // Sounds
            Append(typeof(SeparateLowOnWinLinesBgSoundsComponent));

            // panels
            Replace(typeof(DefaultBottomPanelComponent), typeof(PearlIslandFaceliftFixedLinesSkipBottomPanelComponent));
            // The presenter factory is built with the value 243 as given.
            Configure<PearlIslandFaceliftFixedLinesSkipBottomPanelComponent>(c => c.PresenterFactory = new FreeFallMultiplierFaceliftBottomPanelPresenterFactory(243));
            // Code that looks up IBottomPanelTotalWinSettable receives this bottom panel.
            SetAliases(typeof(PearlIslandFaceliftFixedLinesSkipBottomPanelComponent), typeof(IBottomPanelTotalWinSettable));

            // Lines
            Replace(typeof(LineModelComponent), typeof(NoWinLinesLineModelComponent));

            //Start request
            Append(typeof(StartGameRequestorComponent));

            //Respin recovery
            Append(typeof(FreeFallRespinRecoveryComponent));

            //Additional tosltips
            Append(typeof(NoWinLinesLeftTooltipComponent));

            // Both namespaces define a BalanceComponent, so the full names are needed to replace
            // the common one with the free-fall one.
            Replace(typeof(BRITEVEX.Machines.Slots.Components.BalanceComponent), typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.BalanceComponent));
            // The state machine is swapped for one with recovery support, alongside the free-fall
            // respin recovery component appended above.
            Replace(typeof(GameStateMachineComponent), typeof(GameStateMachineWithRecoveryComponent));

            // Both freespin and regular spin animations use Pearl Island free-fall versions.
            Replace(typeof(FreespinAnimationComponent), typeof(PearlIslandFreeFallFreeSpinAnimationComponent));
            Replace(typeof(RegularSpinAnimationComponent), typeof(PearlIslandFreeFallRegularSpinAnimationComponent));

            // The mega-win popup formats its amount with a SimpleDigitRangeFormatter.
            Replace<MegaWinPopupComponent, PearlIslandCustomMegaWinComponent>(c => c.WinAmountFormatter = new SimpleDigitRangeFormatter());

            Replace(typeof(IconEnumeratorComponent), typeof(PearlIslandIconEnumeratorComponent));

            //Postponed animation
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent));
            // The postponed event handler depends on a postponed condition. The alias lets it find
            // the Pearl Island condition under the PostponedConditionComponent type.
            Append(typeof(PearlIslandPostponedConditionComponent));
            SetAliases(typeof(PearlIslandPostponedConditionComponent), typeof(PostponedConditionComponent));

            //Separate HE popup
            Append(typeof(PearlIslandFeatureJackpotPopupComponent));

            //Common custom popup root
            Append(typeof(CustomPopupRootComponent));

            //Progressive states
            AppendAs(typeof(PearlIslandProgressiveStatesDataBuilderComponent), typeof(ProgressiveStatesFeatureDataBuilderComponent));
            // AppendAs pairs each Pearl Island progressive-states component with the common type
            // given second. The action manager and DTO analyzer below are appended under their own
            // types.
            AppendAs(typeof(PearlIslandProgressiveStatesActionsSourceComponent), typeof(ProgressiveStatesFeatureActionsSourceComponent));
            Append(typeof(PearlIslandProgressiveStatesActionManagerComponent));
            Append(typeof(PearlIslandProgressiveStatesDtoAnalyzer));

            // The higher-max-bet start and chain-priority controllers are swapped for a
            // conditional one and a free-fall one.
            Replace(typeof(HmbDefaultStartGameController), typeof(HmbConditionalStartGameController));
            Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFreefallController));
        }
    }
}
