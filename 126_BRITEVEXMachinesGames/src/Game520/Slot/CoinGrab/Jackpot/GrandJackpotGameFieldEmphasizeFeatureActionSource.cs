/*
 * Plays flame animations on the game fields listed as having newly won a grand jackpot, and resets
 * them afterwards. "Anim Set" waits, in parallel, for each listed field's flame to play its "play"
 * state. "End Set" returns the flames for fields 1 to 4 to "default". Flame node ids come from
 * formatting the configured Flames pattern with the field number. OnInitialize only stores the
 * context, but it must run before either set is built, because both look up nodes through its root
 * scene.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot
{
    internal class GrandJackpotGameFieldEmphasizeFeatureActionSource : FeatureActionSourceBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        private IFeatureInitializeContext _featureInitializeContext;


        public GrandJackpotGameFieldEmphasizeFeatureActionSource(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }


        /// <summary>
        /// These keys are the names under which the base class can request each animation set.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimFunc},
                {"End Set", EndFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureInitializeContext = featureInitializeContext;
        }

        private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // An empty list yields a parallel builder with no actions, so nothing animates.
            var featureModelDto = (GrandJackpotGameieldEmphasizeFeatureDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var gameField in featureModelDto.GrandJackpotsWonByGameField)
            {
                // The node is looked up while the set is built. Since C# 5, each foreach iteration
                // has its own flame variable, so each lambda reads its own node.
                var flame = _featureInitializeContext.RootScene.FindById<ControlNode>(string.Format(_configuration.Flames, gameField));

                actionBuilder.Add(
                    new WaitStateAction(
                        "play",
                        new StateMachineSource(() => flame.StateMachine)));
            }

            return actionBuilder.Build();
        }

        private AbstractIntervalAction EndFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            // The reset covers fields 1 to 4, whatever fields won. It does not read the configured
            // engine indexes.
            for (var i = 1; i < 5; i++)
            {
                var flame = _featureInitializeContext.RootScene.FindById<ControlNode>(string.Format(_configuration.Flames, i));

                actionBuilder.Add(
                    new ChangeStateAction(
                        "default",
                        () => flame.StateMachine,
                        false));
            }

            return actionBuilder.Build();
        }
    }
}
