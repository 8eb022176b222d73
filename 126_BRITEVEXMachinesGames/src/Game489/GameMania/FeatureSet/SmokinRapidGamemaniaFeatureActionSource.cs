/*
 * Turns game-mania feature data into meter animations and promo notifications. OnInitialize finds
 * the meter nodes in the root scene and keeps the event dispatcher, so it must run before any
 * animation set is built. Each named set reads the SmokinRapidGameManiaModelDto from the view
 * info. The progression sets switch the meter step named by FsProgressionCount. The notification
 * set shows a popup only when the progressive flag differs between the previous and the current
 * response.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game489.GameMania.FeatureSet
{
    public class SmokinRapidGamemaniaFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Formatted with the progression count, e.g. 3 gives "progression_3" here and "inactive_3"
        /// below; each result is used both as a child node id and as a state name of the parent
        /// node.
        /// </summary>
        private string gameManiaProgressionProgressActiveNodeIdPattern = "progression_{0}";
        private string gameManiaProgressionProgressInactiveNodeIdPattern = "inactive_{0}";
        /// <summary>
        /// Root meter node "GM"; its states "show", "active" and "default" are used as intro,
        /// enabled and hidden.
        /// </summary>
        private ControlNode _gameManiaMeter;
        private ControlNode _gameManiaActiveProgressionControlNode;
        private ControlNode _gameManiaInativeProgressionControlNode;
        private ISlotEventDispatcher _eventDispatcher;

        /// <summary>
        /// The keys are the animation set names the feature framework looks up; each maps to a
        /// method that builds the action for that set.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {
                    "Intro Set",
                    IntroSetFunc
                },
                {
                    "EnableGameManiaMeter",
                    EnableGameManiaMeter
                },
                {
                    "HideGameManiaMeter",
                    HideGameManiaMeter
                },
                {
                    "GetGameManiaMeterProgression",
                    GetGameManiaMeterProgression
                },
                {
                    "GetGameManiaMeterProgressionAfterFS",
                    GetGameManiaMeterProgressionAfterFS
                },                
                {
                    "ShowGameManiaNotificationPopups",
                    ShowGameManiaNotifications
                }
            };
        }

        private AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // The state machine is read through a lambda, so the node is resolved when the action
            // runs rather than when it is built.
            return new ChangeStateAction("show", () => _gameManiaMeter.StateMachine);
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _gameManiaMeter = featureInitializeContext.RootScene.BfSearch<ControlNode>("GM");
            _gameManiaActiveProgressionControlNode = featureInitializeContext.RootScene.BfSearch<ControlNode>("GM_active");
            _gameManiaInativeProgressionControlNode = featureInitializeContext.RootScene.BfSearch<ControlNode>("GM_inactive");
            _eventDispatcher = featureInitializeContext.EventDispatcher;
        }

        private AbstractIntervalAction EnableGameManiaMeter(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            return new ChangeStateAction("active", () => _gameManiaMeter.StateMachine);
        }

        private AbstractIntervalAction HideGameManiaMeter(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            return new ChangeStateAction("default", () => _gameManiaMeter.StateMachine);
        }

        private AbstractIntervalAction GetGameManiaMeterProgression(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            SmokinRapidGameManiaModelDto dto = (SmokinRapidGameManiaModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            return InitializeMeterProgression(dto);
        }

        /// <summary>
        /// Trace with FsProgressionCount 3: child "progression_3" of GM_active is set to "inactive"
        /// and then "show", which replays its show state, then GM_active switches to state
        /// "progression_3" and GM_inactive to "inactive_3", in that order. It is public so the
        /// meter can be driven with a DTO outside an animation set.
        /// </summary>
        public AbstractIntervalAction InitializeMeterProgression(SmokinRapidGameManiaModelDto dto)
        {
            int progressValue = dto.FsProgressionCount;
            IActionBuilder actionBuilder = QuickSeriesActionBuilder.CreateActionBuilder();

            string activeNodeId = string.Format(gameManiaProgressionProgressActiveNodeIdPattern, progressValue);
            string inactiveNodeId = string.Format(gameManiaProgressionProgressInactiveNodeIdPattern, progressValue);

            // The child node is looked up once, while the action is built, so the lambdas below
            // use that captured node.
            ControlNode gameManiaActiveProgressionNode = _gameManiaActiveProgressionControlNode.FindById<ControlNode>(activeNodeId);
            actionBuilder.Add(new ChangeStateAction("inactive", () => gameManiaActiveProgressionNode.StateMachine));
            actionBuilder.Add(new ChangeStateAction("show", () => gameManiaActiveProgressionNode.StateMachine));
            actionBuilder.Add(new ChangeStateAction(activeNodeId, () => _gameManiaActiveProgressionControlNode.StateMachine));
            actionBuilder.Add(new ChangeStateAction(inactiveNodeId, () => _gameManiaInativeProgressionControlNode.StateMachine));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Same ids as InitializeMeterProgression, but the step node goes straight to "active" with
        /// no "inactive" then "show" replay.
        /// </summary>
        private AbstractIntervalAction GetGameManiaMeterProgressionAfterFS(IFeatureBuilderViewInfo featureBuilderViewInfo,
          IActionFeatureContext actionFeatureContext)
        {
            SmokinRapidGameManiaModelDto dto = (SmokinRapidGameManiaModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            int progressValue = dto.FsProgressionCount;

            IActionBuilder actionBuilder = QuickSeriesActionBuilder.CreateActionBuilder();

            string activeNodeId = string.Format(gameManiaProgressionProgressActiveNodeIdPattern, progressValue);
            string inactiveNodeId = string.Format(gameManiaProgressionProgressInactiveNodeIdPattern, progressValue);


            ControlNode gameManiaActiveProgressionNode = _gameManiaActiveProgressionControlNode.FindById<ControlNode>(activeNodeId);
            actionBuilder.Add(new ChangeStateAction("active", () => gameManiaActiveProgressionNode.StateMachine));
            actionBuilder.Add(new ChangeStateAction(activeNodeId, () => _gameManiaActiveProgressionControlNode.StateMachine));
            actionBuilder.Add(new ChangeStateAction(inactiveNodeId, () => _gameManiaInativeProgressionControlNode.StateMachine));

            return actionBuilder.Build();
        }

        private AbstractIntervalAction ShowGameManiaNotifications(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            SmokinRapidGameManiaModelDto dto = (SmokinRapidGameManiaModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            // Nothing is shown while the flag stays the same (true and true, or false and false);
            // only a change, an opening or a closing of the promotion, triggers a notification.
            if (dto.PreviousRespHasProgressiveFeature != dto.CurrentRespHasProgressiveFeature)
            {
                return UpdateGameManiaProgressionMeterState(dto.CurrentRespHasProgressiveFeature,
                    featureBuilderViewInfo, actionFeatureContext);
            }

            // A zero-length action stands in for "no notification", so the caller always gets an
            // action to run.
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// When the promotion opens, the open popup event comes first, then the meter is enabled
        /// and set to the current progression step. When it closes, the close popup event comes
        /// first and then the meter is hidden. Both branches run in series.
        /// </summary>
        private AbstractIntervalAction UpdateGameManiaProgressionMeterState(bool hasGameManiaPromo,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            IActionBuilder actionBuilder = QuickSeriesActionBuilder.CreateActionBuilder();

            if (hasGameManiaPromo)
            {
                actionBuilder.Add(new ShowPopupAction("GameManiaOpenPromoEvent", _eventDispatcher));
                actionBuilder.Add(EnableGameManiaMeter(featureBuilderViewInfo, actionFeatureContext));
                actionBuilder.Add(GetGameManiaMeterProgression(featureBuilderViewInfo, actionFeatureContext));
            }
            else
            {
                actionBuilder.Add(new ShowPopupAction("GameManiaClosePromoEvent", _eventDispatcher));
                actionBuilder.Add(HideGameManiaMeter(featureBuilderViewInfo, actionFeatureContext));
            }

            return actionBuilder.Build();
        }
    }
}
