/*
 * Runs at most one controller at a time through IControllerRunner and returns its result. A
 * request made while another is running does not queue; it gets default(TResult) at once.
 */
using SF.Common.Controllers.Infra;
using SF.Common.Controllers.Infra.Cancellable;
using BRITEVEX.AutofacExtensions.Controllers;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelMap.Util
{
	public class SingleControllerBuilder
	{
		private readonly IControllerRunner _controllerRunner;
		private readonly SemaphoreSlim _semaphore;

		public SingleControllerBuilder(IControllerRunner controllerRunner)
		{
			_controllerRunner = controllerRunner;
			_semaphore = new SemaphoreSlim(1);
		}

		public async Task<TResult> BuildAndWait<T, TParam, TResult>
		(
			ControllerBase rootController, 
			TParam param, 
			CancellationToken token
		)
			where T : ControllerCancellableWithResultBase<TResult>
		{
			if (_semaphore.CurrentCount == 0)
				return default(TResult);

			await _semaphore.WaitAsync(token);
			try
			{
				// Cancellation after the slot is taken also yields default instead of starting the
				// controller.
				if (token.IsCancellationRequested)
					return default(TResult);

				var result = await CreateController<T, TParam, TResult>(rootController, param, token);
				return result;
			}
			finally
			{
				// Released on every exit from the try block, including a cancelled or failed run.
				_semaphore.Release();
			}
		}

		private Task<TResult> CreateController<T, TParam, TResult>
		(
			ControllerBase rootController, 
			TParam param, 
			CancellationToken token
		)
			where T : ControllerCancellableWithResultBase<TResult>
		{
			return _controllerRunner.Run<T, TParam, TResult>
			(
				rootController,
				param,
				null,
				null,
				null,
				token
			);
		}
	}
}
