/*
 * Handles the lobby-indication command. When the player's segment has the bingo feature and the
 * context is usable, it builds the lobby icon's presentation and waits on it. The presentation's
 * disposal is tied to the context's token.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap.Command
{
    /// <summary>
    /// "BRITEVEX.SlotoCardsBingo"/"ShowBingoLobbyIndication" (BingoIndicationContext with the lobby node to put the
    /// icon in): shows the bingo icon with its countdown there, when the feature is on, until the context's token
    /// ends it.
    /// </summary>
    public class ShowBingoLobbyIndicationCommand : EventBusCommand<BingoIndicationContext>
    {
        private readonly ILobbyIndicationBuilder _builder;
        private readonly IFeatureProvider _featureProvider;
        /// <summary>
        /// The root built for the context, kept for the token's disposal callback.
        /// </summary>
        private PresentationRoot _root;

        public ShowBingoLobbyIndicationCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            ILobbyIndicationBuilder builder, IFeatureProvider featureProvider)
            : base(responseWithTopic, busService)
        {
            _builder = builder;
            _featureProvider = featureProvider;
        }

        protected override async Task ProcessCommand(BingoIndicationContext context)
        {
            // Returns without building anything in any of these cases: the feature is off for the
            // player's segment, the context or its view context or container is missing, or the
            // token is already cancelled.
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.SlotoCardsBingo)
                || context?.ViewContext == null || context.Container == null
                || context.DisposeToken.IsCancellationRequested)
            {
                return;
            }

            _root = _builder.Build(context);
            // CancellationToken.None can never be cancelled, so no disposal is registered for it.
            if (context.DisposeToken != CancellationToken.None)
            {
                context.DisposeToken.Register(() => _root.Dispose());
            }

            // Completes only when the presentation root finishes, which keeps the command's
            // processing open for the icon's lifetime.
            await _root.Observe();
        }
    }
}
