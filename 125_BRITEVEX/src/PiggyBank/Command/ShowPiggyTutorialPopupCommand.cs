/*
 * Shows the piggy tutorial as a feature info image. It first resolves the info image URL through
 * GetPiggyBankAssetsCommand and stops if cancellation arrived meanwhile. Otherwise it forwards the
 * URL to the FeatureInfo command, so an invalid asset id reaches ShowFeatureInfoImage as
 * string.Empty.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;

namespace BRITEVEX.PiggyBank.Command
{
    public class ShowPiggyTutorialPopupCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly GenericCommandProxy _genericCommandProxy;

        public ShowPiggyTutorialPopupCommand(ICommandFactory commandFactory, GenericCommandProxy genericCommandProxy)
        {
            _commandFactory = commandFactory;
            _genericCommandProxy = genericCommandProxy;
        }

        public async Task Execute(string assetId, IViewContext viewContext, CancellationToken cancellationToken)
        {
            var imgUrl = await _commandFactory.Get<GetPiggyBankAssetsCommand>().GetInfoImageUrl(assetId, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
                return;
            // The same cancellation token and view context are passed on, so closing the caller
            // also cancels the image popup.
            await _genericCommandProxy.Execute("FeatureInfo", "ShowFeatureInfoImage",
                new ShowFeatureInfoParams(imgUrl, true, cancellationToken, viewContext));
        }
    }
}
