/*
 * Wraps a raw messenger: it filters raw messages with a predicate, parses them through a
 * converter, and hands them to typed handlers registered under a string key that is matched
 * against the parsed message type. The first Subscribe call subscribes to the underlying messenger
 * once, with full replay, and completes an initialization task that every subscriber awaits.
 * Messages that no subscriber handles are queued per key and offered to later subscribers
 * according to their replay mode. Whenever both async locks are held, the queue lock is taken
 * before the subscription lock. Messages are acknowledged after a subscriber handles them, or on
 * receipt when acknowledge-everything is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Messaging.Errors;
using Nito.AsyncEx;
using XLog;

namespace Messaging
{
	public class Messenger<TRawMessage, TRawPayload> : IMessenger
	{
		/// <summary>
		/// With acknowledgeEverything set, every message that passes the predicate is acknowledged
		/// on receipt, and replayed messages are acknowledged whatever the handler returns.
		/// </summary>
		public Messenger(IRawMessenger<TRawMessage> underlyingMessenger, Predicate<TRawMessage> messagePredicate,
			IMessageConverter<TRawMessage, TRawPayload> messageConverter,
			AmbientTaskFactory<Task<bool>> ambientTaskFactory,
			IMessageLifecycleListener lifecycleListener,
			bool acknowledgeEverything = false)
		{
			_underlyingMessenger = underlyingMessenger;
			_messagePredicate = messagePredicate;
			_messageConverter = messageConverter;
			_ambientTaskFactory = ambientTaskFactory;
			_lifecycleListener = lifecycleListener;
			_acknowledgeEverything = acknowledgeEverything;
		}

		public IMessageConverter<TRawMessage, TRawPayload> MessageConverter
		{
			get { return _messageConverter; }
			// Swapping the converter affects only parsing that happens afterwards; the backing
			// field is volatile so that other threads see the new instance.
			set { _messageConverter = value; }
		}

		/// <summary>
		/// Completes only once a first subscriber's underlying subscription has succeeded; it is
		/// never faulted.
		/// </summary>
		private Task Initialized
		{
			get { return _initializedTcs.Task; }
		}

		public async Task<IDisposable> Subscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler,
			string subscriptionKey, MessageReplayMode replayMode)
		{
			CheckDisposed();
			Log.Info(Logging.Category, "Subscribing. Message type: " + subscriptionKey);

			// Only the caller that moves the flag from 0 to 1 subscribes to the underlying
			// messenger; concurrent callers go straight to awaiting Initialized.
			if (Interlocked.CompareExchange(ref _firstSubscriptionStarted, 1, 0) == 0)
			{
				Log.Info(Logging.Category, "Subscribe to and replay all WebSocket messages on first subscriber");
				try
				{
					await _underlyingMessenger.Subscribe(OnMessageReceived, MessageReplayMode.ReplayAll);
				}
				catch
				{
					// Resetting the flag lets a later Subscribe retry; callers already awaiting
					// Initialized keep waiting until a retry succeeds.
					_firstSubscriptionStarted = 0;
					throw;
				}
				_initializedTcs.SetResult(true);
			}

			// Waiting here keeps a concurrent subscriber from touching the queues before the
			// underlying subscription is in place.
			await Initialized;

			// OnMessageReceived takes this same lock, so no message can be dispatched or queued
			// between the replay and the registration below.
			using (await _unhandledMessageQueueLock.LockAsync())
			{
				Queue<ParsedRawMessage<TRawMessage, TRawPayload>> newUnhandledMessages = null;

				Queue<ParsedRawMessage<TRawMessage, TRawPayload>> unhandledMessages;
				if (_unhandledMessages.TryGetValue(subscriptionKey, out unhandledMessages))
				{
					switch (replayMode)
					{
						case MessageReplayMode.ReplayAll:
							Log.Info(Logging.Category, "Replaying all messages of the type");
							newUnhandledMessages = new Queue<ParsedRawMessage<TRawMessage, TRawPayload>>();

							// Queued messages are offered in order, and the ones the handler
							// returns false for stay queued in the same order. A
							// MessageConvertException propagates out, which leaves the old queue
							// in place and the handler unregistered.
							foreach (var unhandledMessage in unhandledMessages)
							{
								if (!await TryHandleUnhandledMessageAsync(asyncHandler, unhandledMessage))
								{
									newUnhandledMessages.Enqueue(unhandledMessage);
								}
							}

							break;

						case MessageReplayMode.ReplayLast:
							Log.Info(Logging.Category, "Replaying last message");

							newUnhandledMessages =
								new Queue<ParsedRawMessage<TRawMessage, TRawPayload>>(unhandledMessages.Count);
							// Keeps every message except the newest untouched. For example, a
							// queue A,B,C keeps A,B and offers only C, which is re-appended if
							// unhandled. On an empty queue, Take(-1) yields nothing.
							foreach (var queuedMessage in unhandledMessages.Take(unhandledMessages.Count - 1))
							{
								newUnhandledMessages.Enqueue(queuedMessage);
							}

							// A key's queue can exist but be empty, for instance after an earlier
							// replay handled everything.
							if (unhandledMessages.Count > 0)
							{
								ParsedRawMessage<TRawMessage, TRawPayload> unhandledMessage = unhandledMessages.Last();
								if (!await TryHandleUnhandledMessageAsync(asyncHandler, unhandledMessage))
								{
									newUnhandledMessages.Enqueue(unhandledMessage);
								}
							}

							break;

						case MessageReplayMode.NoReplay:
							Log.Info(Logging.Category, "No replay");
							// The whole queue is kept for a later subscriber on the same key.
							newUnhandledMessages = unhandledMessages;
							break;

						default:
							throw new ArgumentOutOfRangeException("replayMode", replayMode, null);
					}
				}

				// Every subscribed key ends up with a queue, even when nothing was waiting.
				_unhandledMessages[subscriptionKey] = newUnhandledMessages
				                                      ?? new Queue<ParsedRawMessage<TRawMessage, TRawPayload>>();

				using (await _subscriptionsLock.LockAsync())
				{
					// Subscription equality ignores Key, so subscribing the same handler twice
					// under one key adds a single entry, while the same handler under two keys
					// gets an entry in each set.
					EnsureHasSubscriptionSetForType(subscriptionKey)
						.Add(new Subscription(asyncHandler, typeof(Message<TPayload>), typeof(TPayload),
							subscriptionKey));
				}
			}

			return new SubscriptionToken<TPayload>(this, asyncHandler);
		}


		public void Unsubscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler)
		{
			CheckDisposed();
			// Target is null for a static method handler, so the declaring type is logged for one.
			Log.Info(Logging.Category,
				"Unsubscribing " + (asyncHandler.Target != null ? asyncHandler.Target.GetType() : asyncHandler.GetMethodInfo().DeclaringType).Name + "." + asyncHandler.GetMethodInfo().Name);

			// Removes the handler from every key's set; delegate equality compares target and
			// method, so an equal delegate created elsewhere also matches.
			Delegate removeWhat = asyncHandler;
			// Lock() blocks the calling thread until the async lock is free.
			using (_subscriptionsLock.Lock())
			{
				foreach (var pair in _subscriptionSets)
				{
					HashSet<Subscription> subscriptionSet = pair.Value;
					// ToArray snapshots the matches so that the set can be modified inside the
					// loop.
					foreach (Subscription subscription in subscriptionSet.Where(s => s.Delegate == removeWhat).ToArray())
					{
						Log.Info(Logging.Category, "Unsubscribing. Message type: " + subscription.Key);
						pair.Value.Remove(subscription);
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Only the first Dispose(true) detaches from the underlying messenger; queued messages and
		/// subscriptions are left as they are.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			Log.Debug(Logging.Category, "Disposing");

			if (disposing)
			{
				if (_disposed)
				{
					return;
				}

				_disposed = true;

				CheckUnsubscribed();

				_underlyingMessenger.Unsubscribe(OnMessageReceived);
			}
		}

		private void CheckUnsubscribed()
		{
		}

		private void CheckDisposed()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException("Messenger");
			}
		}

		private HashSet<Subscription> EnsureHasSubscriptionSetForType(string subscriptionKey)
		{
			HashSet<Subscription> subscriptionSet;
			if (!_subscriptionSets.TryGetValue(subscriptionKey, out subscriptionSet))
			{
				subscriptionSet = new HashSet<Subscription>();
				_subscriptionSets[subscriptionKey] = subscriptionSet;
			}

			return subscriptionSet;
		}

		/// <summary>
		/// Replays one queued message: it converts the payload to TPayload, calls the handler
		/// directly rather than through the task factory, and acknowledges the message if it was
		/// handled or if acknowledge-everything is set. A conversion failure is reported to the
		/// listener and rethrown.
		/// </summary>
		private async Task<bool> TryHandleUnhandledMessageAsync<TPayload>(Func<Message<TPayload>, Task<bool>> handler,
			ParsedRawMessage<TRawMessage, TRawPayload> unhandledMessage)
		{
			TPayload payload;
			try
			{
				payload = _messageConverter.GetPayload<TPayload>(unhandledMessage);
				// Passes true here and false in live dispatch, so the listener can tell replay
				// parses from live ones.
				_lifecycleListener.OnMessageParsedSuccessfully(unhandledMessage.OriginalMessage.ToString(), true);
			}
			catch (MessageConvertException exception)
			{
				_lifecycleListener.OnMessageFailedToParse(unhandledMessage.OriginalMessage.ToString(), true, exception);
				throw;
			}

			var typedMessage = new Message<TPayload>(unhandledMessage.MessageId, unhandledMessage.MessageType, payload);

			bool handled = await handler(typedMessage);
			if (handled || _acknowledgeEverything)
			{
				TryAcknowledgeMessage(unhandledMessage.OriginalMessage);
			}

			return handled;
		}

		/// <summary>
		/// Callback registered with the underlying messenger; it returns whether any subscriber
		/// handled the message.
		/// </summary>
		private async Task<bool> OnMessageReceived(TRawMessage rawMessage)
		{
			Log.Info(Logging.Category, "Got message from underlying messenger");

			if (!_messagePredicate(rawMessage))
			{
				Log.Debug(Logging.Category, "Message didn't match the predicate");
				return Unhandled;
			}

			bool messageAddressedToUs = false;
			// Acknowledging before parsing means that even unparseable or unhandled messages get
			// acknowledged; the flag prevents a second acknowledgement at the end.
			if (_acknowledgeEverything)
			{
				messageAddressedToUs = true;
				TryAcknowledgeMessage(rawMessage);
			}

			ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage;
			try
			{
				// A message that fails to parse is logged and reported as unhandled, and it is not
				// queued.
				parsedRawMessage = _messageConverter.GetParsedRawMessage(rawMessage);
			}
			catch (MessageConvertException exception)
			{
				Log.Error(Logging.Category,
					string.Format("Can't parse raw message: {0}. Message: {1}", exception.Message, rawMessage), exception);
				return Unhandled;
			}

			bool handled;

			// this lock keeps a new message from arriving while we're adding a new subscriber and replaying unhandled messages
			using (await _unhandledMessageQueueLock.LockAsync())
			{
				Subscription[] subscriptions = null;
				bool subscriptionSetExists;
				using (await _subscriptionsLock.LockAsync())
				{
					HashSet<Subscription> set;
					// A set emptied by Unsubscribe counts as having no subscribers, so the message
					// gets queued.
					subscriptionSetExists = _subscriptionSets.TryGetValue(parsedRawMessage.MessageType, out set)
					                        && set.Count > 0;
					if (subscriptionSetExists)
					{
						// The snapshot lets the subscription lock be released before handlers run,
						// so an Unsubscribe that happens during dispatch doesn't wait for them.
						subscriptions = set.ToArray();
					}
				}

				bool handledBySubscriber = false;
				if (subscriptionSetExists)
				{
					using (var cancellationTokenSource = new CancellationTokenSource())
					{
						// ToArray forces every subscription to be converted and its handler
						// started before the cancellation check, including those after a failed
						// conversion.
						Task<bool>[] subscriptionResults =
							subscriptions.Select(subscription =>
							{
								object message;
								MessageConvertException messageConvertException;
								if (!TryGetMessageObject(parsedRawMessage, subscription.PayloadRuntimeType,
									subscription.MessageRuntimeType, out message, out messageConvertException))
								{
									// A conversion failure for any one subscriber makes the whole
									// message unhandled and queued; handlers already started for
									// other subscribers keep running, but their results are
									// ignored.
									cancellationTokenSource.Cancel();
									Log.Error(Logging.Category,
										string.Format("Can't convert message payload to desired type: {0}. Message: {1}",
											messageConvertException.Message, parsedRawMessage), messageConvertException);
									return Task.FromResult(false);
								}

								Log.Info("Invoking handler. Message type: " + subscription.Key);
								_lifecycleListener.OnMessagePassedToSubscriber(parsedRawMessage.OriginalMessage.ToString());
								return InvokeHandlerAsync(subscription, message);
							}).ToArray();

						if (!cancellationTokenSource.IsCancellationRequested)
						{
							// If any handler task faults, WhenAll throws and the exception leaves
							// OnMessageReceived.
							await Task.WhenAll(subscriptionResults);
							Log.Debug(Logging.Category, "All subscribers got the message");

							// One true is enough: results false, true, false count as handled.
							foreach (Task<bool> subscriptionResult in subscriptionResults)
							{
								if (await subscriptionResult)
								{
									handledBySubscriber = true;
								}
							}
						}
					}
				}

				if (handledBySubscriber)
				{
					Log.Info(Logging.Category, "At least one of subscribers handled the message");
					handled = true;
				}
				else
				{
					Log.Info(Logging.Category,
						"None of subscribers handled the message, queueing it up for later subscribers");
					// Queued under the parsed message type, which is the key that subscribers use,
					// so a later Subscribe with that key replays it.
					EnsureHasQueueForType(parsedRawMessage.MessageType).Enqueue(parsedRawMessage);
					handled = false;
				}
			}

			// Acknowledged only after a subscriber handled it, unless it was already acknowledged
			// on receipt.
			if (handled && !messageAddressedToUs)
			{
				TryAcknowledgeMessage(parsedRawMessage.OriginalMessage);
			}

			return handled;
		}

		private bool TryGetMessageObject(ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage,
			Type payloadRuntimeType, Type messageRuntimeType,
			out object message, out MessageConvertException messageConvertException)
		{
			try
			{
				message = _messageConverter.GetMessageObject(parsedRawMessage, payloadRuntimeType, messageRuntimeType);
				messageConvertException = null;
				_lifecycleListener.OnMessageParsedSuccessfully(parsedRawMessage.OriginalMessage.ToString(), false);
				return true;
			}
			catch (MessageConvertException exception)
			{
				message = null;
				messageConvertException = exception;
				_lifecycleListener.OnMessageFailedToParse(parsedRawMessage.OriginalMessage.ToString(), false, exception);
				return false;
			}
		}

		private Queue<ParsedRawMessage<TRawMessage, TRawPayload>> EnsureHasQueueForType(string messageType)
		{
			Queue<ParsedRawMessage<TRawMessage, TRawPayload>> unhandledMessageSet;
			if (!_unhandledMessages.TryGetValue(messageType, out unhandledMessageSet))
			{
				unhandledMessageSet = new Queue<ParsedRawMessage<TRawMessage, TRawPayload>>();
				_unhandledMessages[messageType] = unhandledMessageSet;
			}

			return unhandledMessageSet;
		}

		private Task<bool> InvokeHandlerAsync(Subscription subscription, object message)
		{
			// Handlers run on tasks from the ambient primary factory; Unwrap turns the resulting
			// Task<Task<bool>> into the handler's own Task<bool>.
			return TaskFactoryForMessageHandlers
				.StartNew(() => InvokeHandlerInternalAsync(subscription, message))
				.Unwrap();
		}

		private static Task<bool> InvokeHandlerInternalAsync(Subscription subscription, object message)
		{
			// The cast holds because Subscribe accepts only delegates returning Task<bool>;
			// DynamicInvoke wraps any exception the handler throws in a TargetInvocationException.
			return (Task<bool>)subscription.Delegate.DynamicInvoke(message);
		}

		private TaskFactory<Task<bool>> TaskFactoryForMessageHandlers
		{
			get { return _ambientTaskFactory.PrimaryTaskFactory; }
		}

		/// <summary>
		/// Fire-and-forget: callers don't wait for the acknowledgement, and its exceptions aren't
		/// returned to them.
		/// </summary>
		private async void TryAcknowledgeMessage(TRawMessage message)
		{
			await TryAcknowledgeMessageAsync(message);
		}

		private async Task TryAcknowledgeMessageAsync(TRawMessage message)
		{
			// Only raw messages implementing IAcknowledgeable are acknowledged; any other message
			// is just logged.
			IAcknowledgeable acknowledgeable = message as IAcknowledgeable;
			if (acknowledgeable != null)
			{
				Log.Info(Logging.Category, "Acknowledging message: " + message);
				await acknowledgeable.TryAcknowledgeOnce();
				_lifecycleListener.OnMessageAcknowledgeAttempt(message.ToString(), acknowledgeable.Acknowledged);
			}
			else
			{
				Log.Info(Logging.Category, "Message is not acknowledgeable");
			}
		}

		#region Private

		private const bool Handled = true;
		private const bool Unhandled = false;

		private static readonly XLog.Logger Log = LogManager.Default.GetLogger("Messenger");

		private readonly IRawMessenger<TRawMessage> _underlyingMessenger;
		private readonly Predicate<TRawMessage> _messagePredicate;
		private readonly AmbientTaskFactory<Task<bool>> _ambientTaskFactory;
		private readonly IMessageLifecycleListener _lifecycleListener;

		private readonly AsyncLock _unhandledMessageQueueLock = new AsyncLock();
		private readonly AsyncLock _subscriptionsLock = new AsyncLock();
		private readonly bool _acknowledgeEverything;

		private volatile IMessageConverter<TRawMessage, TRawPayload> _messageConverter;
		/// <summary>
		/// 0 until the first Subscribe starts and 1 afterwards, reset to 0 if the underlying
		/// subscribe throws.
		/// </summary>
		private volatile int _firstSubscriptionStarted;

		/// <summary>
		/// Per-key FIFO queues of messages that no subscriber handled, guarded by
		/// _unhandledMessageQueueLock.
		/// </summary>
		private readonly Dictionary<string, Queue<ParsedRawMessage<TRawMessage, TRawPayload>>> _unhandledMessages =
			new Dictionary<string, Queue<ParsedRawMessage<TRawMessage, TRawPayload>>>();

		/// <summary>
		/// Per-key handler sets, guarded by _subscriptionsLock.
		/// </summary>
		private readonly Dictionary<string, HashSet<Subscription>> _subscriptionSets =
			new Dictionary<string, HashSet<Subscription>>();

		private readonly TaskCompletionSource<bool> _initializedTcs = new TaskCompletionSource<bool>();

		private bool _disposed;

		/// <summary>
		/// Equality and hashing use the delegate and both runtime types but not Key.
		/// </summary>
		private struct Subscription : IEquatable<Subscription>
		{
			public readonly Delegate Delegate;
			public readonly Type MessageRuntimeType;
			public readonly Type PayloadRuntimeType;
			public readonly string Key;

			public Subscription(Delegate @delegate, Type messageRuntimeType, Type payloadRuntimeType, string key)
			{
				Delegate = @delegate;
				MessageRuntimeType = messageRuntimeType;
				PayloadRuntimeType = payloadRuntimeType;
				Key = key;
			}

			public bool Equals(Subscription other)
			{
				return Equals(Delegate, other.Delegate) &&
				       MessageRuntimeType == other.MessageRuntimeType &&
				       PayloadRuntimeType == other.PayloadRuntimeType;
			}

			public override bool Equals(object obj)
			{
				return obj is Subscription && Equals((Subscription)obj);
			}

			public override int GetHashCode()
			{
				// unchecked lets the multiplications wrap instead of throwing on overflow.
				unchecked
				{
					int hashCode = Delegate.GetHashCode();
					hashCode = (hashCode * 397) ^ MessageRuntimeType.GetHashCode();
					hashCode = (hashCode * 397) ^ PayloadRuntimeType.GetHashCode();
					return hashCode;
				}
			}
		}

		#endregion
	}
}
