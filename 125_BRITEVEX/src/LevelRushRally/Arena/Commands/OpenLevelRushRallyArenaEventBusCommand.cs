/*
 * Handles the open-arena event bus request. It looks up the view context by the request's id,
 * builds an arena feature with the default target screen, and answers only after the root's
 * Observe task has been awaited.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI.ViewContext;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.Contracts;

namespace BRITEVEX.LevelRushRally.Arena.Commands
{
    public class OpenLevelRushRallyArenaEventBusCommand : IEventBusRequestCommand<OpenLevelRushRallyArenaRequest, OpenLevelRushRallyArenaResponse>
    {
        private readonly ILevelRushRallyArenaBuilder _featureBuilder;
        private readonly IViewContextProvider _viewContextProvider;

        public OpenLevelRushRallyArenaEventBusCommand(ILevelRushRallyArenaBuilder featureBuilder, IViewContextProvider viewContextProvider)
        {
            _featureBuilder = featureBuilder;
            _viewContextProvider = viewContextProvider;
        }
        
        public async Task<OpenLevelRushRallyArenaResponse> Execute(OpenLevelRushRallyArenaRequest request, CancellationTokenSource token)
        {
            // An unknown view context id yields a null response rather than an exception, and no
            // feature is built.
            if (!_viewContextProvider.TryGet(request.ViewContextId, out var viewContext))
                return null;
            var context = new LevelRushRallyArenaContext(viewContext, LevelRushRallyArenaTargetScreen.Default);
            var root = _featureBuilder.BuildFeature(context);
            // Exceptions from Observe propagate out of Execute, so no response is returned in that
            // case.
            await root.Observe();
            return new OpenLevelRushRallyArenaResponse();
        }
    }
}
