/*
 * Turns "storiesService.choiceUnlocked" messages from the messenger into ChoiceUnlocked events.
 * The constructor starts the subscription without waiting for it. Once the subscription is active,
 * each payload is built into a ChoiceUnlockedModel and raised. Dispose cancels a token that
 * Subscribe checks after its await, so a subscription that completes after disposal is released at
 * once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Messaging;
using BRITEVEX.Messaging;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Model.Builder;
using BRITEVEX.Stories.Model.Service;

namespace BRITEVEX.Stories.Service
{
	public class StoriesMessagingService : IDisposable
	{
		public const string ChoiceUnlockedMessage = "storiesService.choiceUnlocked";
		public event Action<ChoiceUnlockedModel> ChoiceUnlocked = _ => { };

		private readonly ISlotomaniaMessagingService _messagingService;
		private readonly CancellationTokenSource _cancellationTokenSource;

		private IDisposable _subscription;

		public StoriesMessagingService(ISlotomaniaMessagingService messagingService)
		{
			_messagingService = messagingService;
			_cancellationTokenSource = new CancellationTokenSource();
			Subscribe();
		}

		private async void Subscribe()
		{
			_subscription = await _messagingService.Messenger.Subscribe<StoryChoiceUnlockedDto>(
				HandleChoiceUnlocked, ChoiceUnlockedMessage, MessageReplayMode.NoneRecent);

			// Dispose may run while the subscribe call is still pending, and it then has no
			// subscription to release; this check covers that case.
			if (_cancellationTokenSource.IsCancellationRequested)
				_subscription?.Dispose();
		}

		private Task<bool> HandleChoiceUnlocked(Message<StoryChoiceUnlockedDto> message)
		{
			var model = StoryChoiceUnlockedModelBuilder.Build(message.Payload);
			// Payloads that build to null raise no event.
			if (model != null)
				ChoiceUnlocked(model);
			return Task.FromResult(true);
		}

		public void Dispose()
		{
			_cancellationTokenSource.Cancel();
			_cancellationTokenSource.Dispose();
			_subscription?.Dispose();
		}
	}
}
