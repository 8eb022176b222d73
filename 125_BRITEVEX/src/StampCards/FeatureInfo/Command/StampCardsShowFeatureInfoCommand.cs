/*
 * Opens the stamp cards feature info popup after its remote assets are present. Execute requests
 * the asset tag and waits up to the handler's default timeout. It returns on cancellation, and
 * logs an error and returns if loading failed. Otherwise it builds a showing behavior, creates a
 * child view context and passes a feature info context with skin id "stampCards" to the generic
 * command proxy. That id equals the one StampCardsFeatureInfoSkinBuilder reports, which links this
 * call to StampCardsFeatureInfoView.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using ViewContext = SF.Common.UI.ViewContext;
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.StampCards.FeatureInfo.Command
{
    public class StampCardsShowFeatureInfoCommand : IStampCardsShowFeatureInfoCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardsShowFeatureInfoCommand));

        private readonly GenericCommandProxy _commandProxy;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public StampCardsShowFeatureInfoCommand(GenericCommandProxy commandProxy, IRemoteAssetsHandler assetsHandler)
        {
            _commandProxy = commandProxy;
            _assetsHandler = assetsHandler;
        }

        public async Task Execute(IViewContext context, CancellationToken stopToken)
        {
            var loaded = await _assetsHandler.RequestAndWait("stamp_card_feature_info_popup", stopToken, _assetsHandler.DefaultDownloadTimeout);
            // Cancellation is checked before the load result, so a cancelled wait returns without
            // logging an error.
            if(stopToken.IsCancellationRequested) return;

            if (!loaded)
            {
                Log.Error("Can't load resources tag:stamp_card_feature_info_popup. Stamp info popup can not be shown");
                return;
            }

            // The behavior is flagged KeepPrevious, and its fade goes from coefficient 0 to 1 with
            // animation turned off.
            var popupBehavior = new ViewContext.GenericShowingBehavior<Monosyne.Scene.V3.AbstractNode>
            {
                Flags = ViewContext.ShowingBehaviorOptions.KeepPrevious,
                FadeSettings =
                {
                    InitialFadeCoefficient = 0,
                    FadeCoefficient = 1,
                    Animate = false
                },
            };

            var viewContext = context.CreateChild();
            var showContext = new FeatureInfoContext(viewContext, "stampCards", popupBehavior);

            // The target command is addressed by module and command name strings. Catch is given
            // an empty handler, so nothing here reacts when that command fails.
            await _commandProxy.Execute("BRITEVEX.FeatureInfo", "OpenFeatureInfo", showContext)
                .Catch(_ => { }, Unit.Nothing, stopToken);
        }
    }
}
