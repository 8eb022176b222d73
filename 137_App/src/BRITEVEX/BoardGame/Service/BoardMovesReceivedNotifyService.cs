/*
 * Subscribes at construction to the "BoardGame.TokensReceived" message and builds a model from
 * each payload. Non-empty models go to the handlers registered for the model's board type. The
 * subscribe call is awaited in an async void method, so it can finish after Dispose; the _disposed
 * flag lets that late subscription be dropped at once. Handlers live in one list guarded by one
 * lock. Each returned handle removes itself from that list when disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Builder;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.Messaging;

namespace BRITEVEX.BoardGame.Service
{
	/// <summary>
	/// Builds each pushed moves-received message and hands it to the handlers of its board type.
	/// </summary>
	public class BoardMovesReceivedNotifyService : IBoardMovesReceivedNotifyService, IDisposable
	{
		public const string MovesReceivedMessage = "BoardGame.TokensReceived";
		private readonly BoardMovesReceivedModelBuilder _builder;
		private readonly List<BoardMessageHandler<BoardMovesReceivedModel>> _subscribers = new List<BoardMessageHandler<BoardMovesReceivedModel>>();
		private readonly object _subscriptionLock = new object();
		private IDisposable _subscription;
		private bool _disposed;

		public BoardMovesReceivedNotifyService(IRenvatraMessagingService messagingService, BoardMovesReceivedModelBuilder builder)
		{
			_builder = builder;
			Subscribe(messagingService);
		}

		private async void Subscribe(IRenvatraMessagingService messagingService)
		{
			_subscription = await messagingService.Messenger.Subscribe<MovesReceivedMessageDto>(MovesReceivedMessage, OnMovesReceived);
			// If Dispose ran during the await, _subscription was still null then, so it is
			// disposed here instead.
			if (_disposed) _subscription?.Dispose();
		}

		public IDisposable SubscribeForMovesUpdates(BoardType boardType, Action<BoardMovesReceivedModel> handler)
		{
			var subscriber = new BoardMessageHandler<BoardMovesReceivedModel>(boardType, handler, Remove);
			lock (_subscriptionLock)
			{
				_subscribers.Add(subscriber);
			}

			return subscriber;
		}

		private void Remove(BoardMessageHandler<BoardMovesReceivedModel> subscriber)
		{
			lock (_subscriptionLock)
			{
				_subscribers.Remove(subscriber);
			}
		}

		private Task OnMovesReceived(global::Messaging.Message<MovesReceivedMessageDto> message)
		{
			var model = _builder.BuildModel(message.Payload);
			// A payload the builder turns into Empty reaches no handler.
			if (model != BoardMovesReceivedModel.Empty)
			{
				lock (_subscriptionLock)
				{
					// ToArray snapshots the matching handlers, so one that disposes its handle
					// inside Handle can edit the list without breaking the loop. Handlers run
					// under the lock, which the same thread can re-enter.
					foreach (var subscriber in _subscribers.Where(s => s.BoardType == model.BoardType).ToArray())
						subscriber.Handle(model);
				}
			}

			return Task.CompletedTask;
		}

		public void Dispose()
		{
			_disposed = true;
			_subscription?.Dispose();
		}
	}
}
