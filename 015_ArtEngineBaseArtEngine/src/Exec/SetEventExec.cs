/*
 * Publishes a feature event tagged with a fresh GUID. In wait mode it keeps the animation step
 * open until a finish event with the same GUID comes back. OnExec goes to Ended when the animation
 * is cancelled or the condition fails; otherwise it builds the FeatureDtoEvent, subscribes for the
 * finish event and then publishes the start event. Without waiting, it ends right after
 * publishing. Skip ends the step through context.EndedCollection, and Dispose releases the finish
 * subscription.
 */
using System;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ApiCommunication.Model.Views.CommonViews;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.CommonViews.Contracts;


namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SetEventExec : BaseExec
    {
        private readonly string _DDFeatureId;
        private readonly string _animationSet;
        private readonly IEventBusService _eventBus;
        private readonly bool _isWait;
        private readonly string _condition;
        private readonly string _topics;
        private readonly string _startEvents;
        private readonly string _finishEvents;

        /// <summary>
        /// Holds the finish-event subscription; it stays null when _isWait is false.
        /// </summary>
        private IDisposable disposable;

        public SetEventExec(string condition, string dDFeatureId, string animationSet, bool isWait,
            string topics, string startEvents, string finishEvents,
            ExecInitContext initContext)
            : base(initContext)
        {
            _DDFeatureId = dDFeatureId;
            _animationSet = animationSet;
            _eventBus = initContext.Publisher;
            _isWait = isWait;
            _condition = condition;
            _topics = topics;
            _startEvents = startEvents;
            _finishEvents = finishEvents;
        }


        protected override void OnExec(AnimationContext context)
        {
            if (context.CancellationContext.IsCancelled || !GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);

                return;
            }

            base.OnExec(context);

            // The GUID string pairs this run's start event with its finish event, so replies meant
            // for other runs are ignored.
            var guid = Guid.NewGuid().ToString();
            var dtoEvent = SetFeatureEventDto(guid, context.FeatureId, context.Trigger);
            // Subscribing before Publish means a finish event delivered during Publish is still
            // matched.
            EndEventExec(guid, context);

            _eventBus.Publish(_topics, _startEvents, dtoEvent);

            if (!_isWait)
            {
                context.Ended(context, this);
            }
        }

        private void EndEventExec(string hash, AnimationContext context)
        {
            if (!_isWait)
            {
                return;
            }

            disposable = _eventBus.Subscribe<FeatureDtoEvent>(_topics, _finishEvents,
                                                              dtoEvent =>
                                                              {
                                                                  // Finish events whose Hash belongs to another run
                                                                  // are ignored and leave the subscription active.
                                                                  if (dtoEvent.Hash == hash)
                                                                  {
                                                                      // The subscription is disposed on the first match,
                                                                      // so this handler ends a run at most once.
                                                                      disposable.Dispose();

                                                                      // After Skip the step has already been ended by the
                                                                      // Skip override, so ending it again is suppressed.
                                                                      if (!context.IsSkip)
                                                                      {
                                                                          context.Ended(context, this);
                                                                      }
                                                                  }
                                                              });
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);

            if (context.EndedCollection.ContainsKey(this))
            {
                context.EndedCollection[this](context, this);
            }
        }

        public override void Dispose()
        {
            // In no-wait mode disposable was never assigned and is still null here.
            disposable.DisposeIfNotNull();
        }

        /// <summary>
        /// Fills only the identifying fields; SimpleEventData and Result keep their defaults.
        /// </summary>
        private FeatureDtoEvent SetFeatureEventDto(string hash, string featureId, string triggerId)
        {
            return new FeatureDtoEvent
                   {
                       Hash = hash,
                       DDFeatureId = _DDFeatureId,
                       FeatureId = featureId,
                       AnimationSet = _animationSet,
                       TriggerId = triggerId
                   };
        }

        public override string ToString()
        {
            return string.Format("SetEventExec _DDFeatureId:{0}, _animationSet:{1}, condition:{2}, _topics:{3}, " +
                                 "_startEvents:{4}, _finishEvents:{5}, _isWait:{6}",
                _DDFeatureId, _animationSet, _condition, _topics, _startEvents,
                _finishEvents, _isWait);
        }
    }
}
