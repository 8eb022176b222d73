/*
 * Publishes a start event on a topic and keeps the animation step open until a reply event arrives
 * on the same topic. OnExec checks the condition, then awaits RequestWithResult, which subscribes
 * to the reply before publishing the request. Dispose cancels the shared token, which resolves the
 * wait with the default result, and OnExec then does not report the step as ended. Skip ends the
 * step instead, through the handler in context.EndedCollection.
 */
using System;
using EventBus;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SendAndWaitForEventExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _topicName;
        private readonly string _startEvent;
        private readonly string _waitEvent;
        private readonly IEventBusService _eventBus;
        /// <summary>
        /// One token per exec instance; only Dispose cancels it, and it is never reset.
        /// </summary>
        private readonly CancellationTokenSource _cancellationToken;

        public SendAndWaitForEventExec(string condition, string topicName, string startEvent, string waitEvent,
            ExecInitContext initContext)
            : base(initContext)
        {
            _condition = condition;
            _topicName = topicName;
            _startEvent = startEvent;
            _waitEvent = waitEvent;
            _eventBus = initContext.Publisher;
            _cancellationToken = new CancellationTokenSource();
        }

        protected override async void OnExec(AnimationContext context)
        {
            // The condition is checked before base.OnExec, so a skipped exec ends without calling
            // base.OnExec.
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            await RequestWithResult<bool, bool>(_eventBus, _topicName, _startEvent, _waitEvent, true, false, _cancellationToken.Token);
            // Ending is suppressed after Dispose, and after Skip, because Skip already invoked the
            // ended handler itself.
            if (!_cancellationToken.Token.IsCancellationRequested && !context.IsSkip)
            {                                  
                context.Ended(context, this);
            }             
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
            _cancellationToken.Cancel();       
            base.Dispose();
        }

        private async Task<TResult> RequestWithResult<TRequest, TResult>(IEventBusService service, string topic, string requestEvent, string subscribeEvent, TRequest inputModel, TResult defaultResult = default(TResult), CancellationToken token = default(CancellationToken))
        {
            var taskCompleteSource = new TaskCompletionSource<TResult>();


            // Subscribing before Publish means a reply delivered during Publish is still caught;
            // TrySetResult keeps only the first value.
            var subscriber = service.Subscribe<TResult>(topic, subscribeEvent, r => { taskCompleteSource.TrySetResult(r); });

            service.Publish(topic, requestEvent, inputModel);

            TResult result;
            // Cancellation resolves the wait with defaultResult (false here) rather than throwing,
            // so the awaiting OnExec resumes normally.
            using (token.Register(() => { taskCompleteSource.TrySetResult(defaultResult); }))
            {
                result = await taskCompleteSource.Task;
            }
            // Unsubscribes only after the wait finishes; a second reply before this point is
            // ignored.
            subscriber.Dispose();
            return result;
        }

        public override string ToString()
        {
            return $"SendAndWaitForEventExec _topicName:{_topicName}, _startEvent:{_startEvent}, condition:{_condition}, _waitEvent:{_waitEvent}";
        }
    }
}
