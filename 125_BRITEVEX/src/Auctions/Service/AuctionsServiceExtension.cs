using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Auctions.Api.Model;
using TaskCompletionSource = System.Threading.Tasks.TaskCompletionSource<BRITEVEX.Auctions.Api.Model.AuctionsInfoModel>;

namespace BRITEVEX.Auctions.Service
{
	public static class AuctionsServiceExtension
	{
		/// <summary>
		/// Initial means nothing loaded yet: the task waits for the next InfoModelUpdated or for
		/// the token to fire, whichever comes first. Empty triggers a refresh; any other model is
		/// returned at once.
		/// </summary>
		public static Task<AuctionsInfoModel> GetInfo(this IAuctionsService service, CancellationToken token)
		{
			if (service.InfoModel == AuctionsInfoModel.Initial)
			{
				TaskCompletionSource taskSource = new TaskCompletionSource();
				Action lambda = null;
				IDisposable tokenRegistration = null;
				// Cancellation also completes the task with the current model rather than
				// cancelling it. The handler unhooks itself; if update and cancellation race,
				// only the first result is kept.
				lambda = delegate
				{
					service.InfoModelUpdated -= lambda;
					tokenRegistration?.Dispose();
					taskSource.TrySetResult(service.InfoModel);
				};
				
				// Register runs the callback synchronously if the token is already cancelled,
				// before the event is hooked.
				tokenRegistration = token.Register(lambda);
				service.InfoModelUpdated += lambda;
				return taskSource.Task;
			}
			if (service.InfoModel == AuctionsInfoModel.Empty)
			{
				return service.RefreshInfo();
			}
			return Task.FromResult(service.InfoModel);
		}
	}
}
