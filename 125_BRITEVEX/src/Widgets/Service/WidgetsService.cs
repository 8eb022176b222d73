/*
 * Fetches the widget list from the remote API and turns the returned DTO into a WidgetsInfoModel
 * through the injected builder. GetWidgets wraps that async fetch-and-build in an execution
 * strategy, so callers get a model rather than a faulted task for recoverable failures.
 */
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.Widgets.Api;
using BRITEVEX.Widgets.Model;
using BRITEVEX.Widgets.Model.Dto;

namespace BRITEVEX.Widgets.Service
{
    public class WidgetsService : IWidgetsService
    {
        private readonly IWidgetsApi _widgetsApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly WidgetsInfoModelBuilder _widgetsInfoModelBuilder;

        public WidgetsService(IExecutionStrategies executionStrategies,
            WidgetsInfoModelBuilder widgetsInfoModelBuilder,
            IWidgetsApi widgetsApi)
        {
            _executionStrategies = executionStrategies;
            _widgetsInfoModelBuilder = widgetsInfoModelBuilder;
            _widgetsApi = widgetsApi;
        }

        public Task<WidgetsInfoModel> GetWidgets()
        {
            // Both the API call and the model building run inside the block. If either throws an
            // exception the strategy treats as recoverable, the returned task completes with
            // WidgetsInfoModel.Empty.
            return Core.Utils.Exec.AsyncBlock(GetWidgetsInternal)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, WidgetsInfoModel.Empty)).Build();
        }

        private async Task<WidgetsInfoModel> GetWidgetsInternal()
        {
            var widgetsDto = await _widgetsApi.GetWidgets();
            var widgetModel = _widgetsInfoModelBuilder.BuildWidgetsInfoModel(widgetsDto);
            return widgetModel;
        }
    }
}
