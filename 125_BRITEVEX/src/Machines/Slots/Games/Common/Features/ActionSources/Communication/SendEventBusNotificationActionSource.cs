/*
 * Offers one animation set, "Start Set", whose action publishes a fixed notification on a fixed
 * topic through the event bus. The publisher comes from the initialize context and is read only
 * when the action plays, so Initialize must have run before then.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.Communication
{
    public class SendEventBusNotificationActionSource : FeatureActionSourceBase
    {
        private readonly string _topic;
        private readonly string _notification;
        private IEventBusPublisher _eventBusPublisher;

        public SendEventBusNotificationActionSource(string topic, string notification)
        {
            _topic = topic;
            _notification = notification;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Start Set", StartSetFunc},
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _eventBusPublisher = featureInitializeContext.EventBusPublisher;
        }

        /// <summary>
        /// The publish happens when the action runs, not when it is built, and it uses the
        /// publisher held at that time. Both arguments are ignored, so every call yields the same
        /// behaviour.
        /// </summary>
        private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo arg1, IActionFeatureContext arg2)
        {
            return new QuickSeriesAction(
                new FuncIntervalAction(() =>
                                           {
                                               _eventBusPublisher.PublishSimple(_topic, _notification);
                                           }));
        }
    }
}
