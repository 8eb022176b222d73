/*
 * Performs the payment-page reset through the store API, turning no-response and bad-response
 * exceptions into an error result, logging the outcome, and answering with the empty unit value on
 * both outcomes.
 */
using BRITEVEX.Store.API;
using System.Threading.Tasks;
using EventBus.Events.Data;
using SF.Common.Utils;
using Core.Utils;
using XLog;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using SF.Common.Logging;
using Core;

namespace BRITEVEX.Store.Service
{
    /// <summary>
    /// Outcome of the guarded call, used here to pick the log message.
    /// </summary>
    public enum ExecutionResult { Success, Error }

    public interface IStoreService
    {
        Task<UnitSerializable> ResetPaymentPage(int pageTypeId);
    }

    public class StoreService : IStoreService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoreService");

        private readonly IStoreApi _api;

        private readonly IExecutionStrategies _executionStrategies;

        public StoreService(IStoreApi api, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _executionStrategies = executionStrategies;
        }

        public async Task<UnitSerializable> ResetPaymentPage(int pageTypeId)
        {
            // The API call is wrapped in two exception strategies; either listed exception becomes
            // Error instead of escaping.
            switch (await Exec.AsyncBlock(async () =>
                {
                    await _api.ResetPaymentPage(pageTypeId);
                    return ExecutionResult.Success;
                })
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, ExecutionResult>(func, ExecutionResult.Error))
                .With(func => _executionStrategies.ReturnOnException<BadResponseException, ExecutionResult>(func, ExecutionResult.Error))
                .Build())
            {
                case ExecutionResult.Success:
                    Log.Info(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Store: Returned ResetPaymentPage response success");
                    break;
                case ExecutionResult.Error:
                    Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Store: Returned ResetPaymentPage response with error");
                    break;
            }

            // Returned after both cases, so the reply is the same for success and error.
            return UnitSerializable.Nothing;
        }
    }
}
