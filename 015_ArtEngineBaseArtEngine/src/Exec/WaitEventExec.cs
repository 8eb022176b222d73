/*
 * Pauses an animation until an event arrives on the event bus, optionally saving the event payload
 * in the data builder. OnExec checks the condition, picks a typed wait by the result type string
 * and awaits it; the wait subscribes to the topic and event, takes the first payload or a
 * cancellation, then unsubscribes. Dispose cancels the token source, which completes any pending
 * wait with the type's default and keeps OnExec from ending the context. Skip invokes the ended
 * callback registered for this exec, if any.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Base.ArtEngine.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class WaitEventExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _topicName;
        private readonly string _waitEvent;
        private readonly string _value;
        private readonly string _resultType;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IDataBuilder _builder;
        private readonly CancellationTokenSource _cancellationToken;
        /// <summary>
        /// Maps the result type names accepted in config to typed waits, and OnExec reports and
        /// rejects any other name.
        /// </summary>
        private readonly Dictionary<string, Func<AnimationContext, Task<object>>> _requesters;
        
        public WaitEventExec(string condition, string topicName, string waitEvent, string value, string resultType,
            IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _topicName = topicName;
            _waitEvent = waitEvent;
            _value = value;
            _resultType = resultType;
            _eventBusSubscriber = initContext.Publisher;
            _builder = builder;
            _cancellationToken = new CancellationTokenSource();
            _requesters = new Dictionary<string, Func<AnimationContext, Task<object>>>
            {
                {"string", RequestWithResult<string>},
                {"int", RequestWithResult<int>},
                {"long", RequestWithResult<long>},
                {"bool", RequestWithResult<bool>},
                {"double", RequestWithResult<double>},
                {"float", RequestWithResult<float>},
                { "dictionary", RequestWithResult<IDictionary<string,object>> }
               
            };
        }

        protected override async void OnExec(AnimationContext context)
        {

            // base.OnExec runs before the condition check, so it happens even when the exec ends
            // at once.
            base.OnExec(context);

            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            if (!_requesters.ContainsKey(_resultType))
            {
                Sender.SendCrashLog($"Exec:{ToString()} can not find support by type {_resultType}");
                // Thrown from async void, so the exception never reaches the code that called
                // OnExec.
                throw new ArgumentException($"Exec:{ToString()} can not find support by type {_resultType}");
            }
            await _requesters[_resultType](context);
            // The context is ended here only after a normal wait: after Dispose the token is
            // cancelled, and after a skip the Skip override has already invoked the callback
            // registered for this exec.
            if (!_cancellationToken.Token.IsCancellationRequested && !context.IsSkip)
            {
                context.Ended(context, this);
            }
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            // The callback is invoked only if one is registered for this exec; with no entry, the
            // skip does nothing more.
            if (context.EndedCollection.ContainsKey(this))
            {
                context.EndedCollection[this](context, this);
            }
        }


        public override void Dispose()
        {
            // Cancelling releases a pending wait with default(TResult), and the source is never
            // recreated, so any later wait registers on an already-cancelled token and completes
            // at once.
            _cancellationToken.Cancel();
            base.Dispose();
        }

        private async Task<object> RequestWithResult<TResult>(AnimationContext context)
        {
            var taskCompleteSource = new TaskCompletionSource<TResult>();
            // A late event after cancellation already completed the task is ignored.
            Action<TResult> responseCallback = (response) => { taskCompleteSource.TrySetResult(response); };
            TResult result;
            // Disposing the subscription at the end of the block unsubscribes, so only the first
            // event of each run is used.
            using (_eventBusSubscriber.Subscribe<TResult>(_topicName, _waitEvent, responseCallback))
            {

                using (
                    // Останавливаем ожидание если анимация была отменена
                    _cancellationToken.Token.Register(() => taskCompleteSource.TrySetResult(default(TResult))))
                {
                    result = await taskCompleteSource.Task;
                }

                // The result is saved even after a cancellation, in which case it is the default,
                // for example 0 for int or null for string.
                if (!string.IsNullOrEmpty(_value))
                {
                    var outName = ModifyName(_value, context.Message);
                    _builder.Save(outName, result);
                }
            }
            // Returned as object so that every type fits one dictionary signature, and OnExec does
            // not use the value.
            return result;
        }

        public override string ToString()
        {
            return $"WaitEventExec _topicName:{_topicName}, condition:{_condition}, _waitEvent:{_waitEvent}, _value:{_value}, _resultType:{_resultType}";
        }
    }
}
