/*
 * Applies a trophies reward SKU, choosing the action by its reward type string. Types "26", "27"
 * and "35" request the active boosters from the boosters service. Type "146" plays pachinko
 * through the generic command proxy, after handing the observed view context to the feature
 * container. Any other type, or a "146" SKU whose raw data is not a pachinko model, returns a
 * completed task and does nothing.
 */
using System.Threading.Tasks;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.Trophies.Api.Context;
using SF.Common.View.Communication;
using EventBus;

namespace BRITEVEX.Trophies.Reward.Service
{
    /// <summary>
    /// Takes care of instant application of the trophies reward skus
    /// </summary>
    public class TrophiesSkuRewardApplier : ITrophiesSkuRewardApplier
    {
        private readonly IBoostersService _boostersService;
        private readonly ITrophiesContext _context;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IObservableViewContext _viewContext;
        private readonly IEventBusService _busService;

        public TrophiesSkuRewardApplier(IBoostersService boostersService,
            ITrophiesContext context,
            GenericCommandProxy commandProxy,
            IObservableViewContext viewContext,
            IEventBusService busService)
        {
            _boostersService = boostersService;
            _context = context;
            _commandProxy = commandProxy;
            _viewContext = viewContext;
            _busService = busService;
        }

        public Task Apply(TrophiesRewardSku sku)
        {
            switch (sku.RewardType)
            {
                case "26":
                case "27":
                case "35":
                    // CancellationToken.None means the caller cannot cancel this request; the
                    // caller awaits the boosters task itself.
                    return _boostersService.GetActiveBoosters(System.Threading.CancellationToken.None);
                case "146":
                    // The as-cast yields null for data of any other type, and that case is treated
                    // as nothing to apply rather than as an error.
                    var rawSku = sku.RawData.Data as SkuDataPachinkoModel;
                    if (rawSku == null)
                    {
                        return Task.CompletedTask;
                    }
                    var boardIndex = rawSku.BoardId;
                    // The container is given the current view context before the command is sent,
                    // because that same container and its stop token travel inside the
                    // PlayPachinkoParams, and the SKU's BoardId picks the board.
                    _context.FeatureContainer.SetViewContext(_viewContext.ViewContext);
                    return _commandProxy.Execute("PachinkoTopic", "PlayPachinko",
                        new PlayPachinkoParams(_context.FeatureContainer, _context.FeatureContainer.StopToken, boardIndex));
            }
            return Task.CompletedTask;
        }
    }
}
