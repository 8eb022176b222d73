/*
 * Caches the payment page template model, fetching it from the template service on first request
 * and returning the stored model afterwards. A one-slot AsyncSemaphore lets only one caller fetch
 * at a time, so concurrent first requests cause a single fetch while later callers find the model
 * set. UpdateModel replaces the model without taking the semaphore and raises DataUpdated, which
 * the indicators service and coins costs monitor forward.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.PaymentPageFacelift.Service
{
	public class PaymentPageFaceliftCacheService
	{
		private readonly IPaymentPageTemplateService _service;

		public event Action DataUpdated = () => { };

		private readonly AsyncSemaphore _semaphore = new AsyncSemaphore(1);

		private PaymentPageTemplateModel _model = PaymentPageTemplateModel.Empty;
		
		public PaymentPageFaceliftCacheService(IPaymentPageTemplateService service)
		{
			_service = service;
		}

		public Task<PaymentPageTemplateModel> GetModel()
			=> GetModelInternal(CancellationToken.None);

		public Task<PaymentPageTemplateModel> GetModelWithCancellation(CancellationToken ct) 
			=> GetModelInternal(ct);

		private async Task<PaymentPageTemplateModel> GetModelInternal(CancellationToken ct)
		{
			try
			{
				await _semaphore.WaitAsync(ct);
			}
			catch (TaskCanceledException)
			{
				// A canceled wait returns whatever model is held now, which is still Empty if no
				// fetch has finished.
				return _model;
			}

			try
			{
				// The Empty instance marks a model not yet fetched; a token already canceled skips
				// the fetch and the caller gets Empty.
				if (_model == PaymentPageTemplateModel.Empty && !ct.IsCancellationRequested)
				{
					// The token only stops the task from starting; once the fetch runs, its result
					// is stored even if cancellation comes later, unless UpdateModel has set a model meanwhile.
					var fetched = await Task.Run(() => _service.GetPaymentPage(null, PaymentPageType.PaymentPageV2), ct);
					Interlocked.CompareExchange(ref _model, fetched, PaymentPageTemplateModel.Empty);
				}
			}
			catch (TaskCanceledException)
			{
			}
			finally
			{
				// Released in finally so a fetch that throws does not leave the semaphore held;
				// exceptions other than TaskCanceledException still reach the caller.
				_semaphore.Release();
			}

			return _model;
		}

		public void UpdateModel(PaymentPageTemplateModel model)
		{
			_model = model;
			DataUpdated();
		}
	}
}
