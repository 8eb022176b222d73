/*
 * Asks another part of the app for a wall's active card requests over the event bus. It subscribes
 * for the reply, publishes the request with the wall id, and waits up to 30 seconds. If no reply
 * arrives in time, it returns an empty array.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Wall.API.WallTrade;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Service
{
	public class WallTradeActiveRequestService : IWallTradeActiveRequestService
	{
		private readonly IEventBusService _eventBusService;
		private readonly TimeSpan _defaultTimeout = new TimeSpan(0, 0, 30);

		public WallTradeActiveRequestService(IEventBusService eventBusService)
		{
			_eventBusService = eventBusService;
		}

		public async Task<long[]> GetSlotoCardsActiveRequest(string wallId)
		{
			var tcs = new TaskCompletionSource<long[]>();

			// Replies for other walls are ignored. The Try* setters mean only the first matching
			// reply settles the task, and any later replies are dropped.
			Action<Tuple<string, Task<long[]>>> responseHandler = async
				response =>
				{
					try
					{
						if (wallId == response.Item1)
						{
							var slotoCardsResult = await response.Item2;
							tcs.TrySetResult(slotoCardsResult);
						}
					}
					catch (TaskCanceledException)
					{
						// A cancelled inner task cancels the outer task, and any other failure is
						// passed through as its exception; neither is caught below.
						tcs.TrySetCanceled();
					}
					catch (Exception ex)
					{
						tcs.TrySetException(ex);
					}
				};

			// The subscription is made before publishing so that a reply raised during Publish is
			// not missed. Disposing it after the wait stops further handler calls.
			using (_eventBusService.Subscribe("BRITEVEX.Wall",
				"SendActiveSlotocardsRequest", responseHandler))
			{
				_eventBusService.Publish("BRITEVEX.Wall", "GetActiveSlotocardsRequest", wallId);

				try
				{
					return await tcs.Task.WithTimeout(_defaultTimeout);
				}
				catch (TimeoutException ex)
				{
					Log.Warn($"TimeoutException in {nameof(GetSlotoCardsActiveRequest)} for wallId = {wallId}", ex);
					// On timeout, the caller gets an empty array instead of an exception.
					return new long[] { };
				}
			}
		}

		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallTradeActiveRequestService));
	}
}
