/*
 * Opens the shared feature info screen for trophies by sending an OpenFeatureInfo command through
 * the command proxy.
 */
using System.Threading;
using System.Threading.Tasks;
using Facebook.Common;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.API.Context;

namespace BRITEVEX.PlayerProfile.Trophies.Commands
{
    public class OpenInfoScreenCommand : IOpenInfoScreenCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public OpenInfoScreenCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public Task Execute(IViewContext context, CancellationToken stopToken)
        {
            // The info screen gets a new child of the passed context, not the context itself.
            var infoContext = new FeatureInfoContext(context.CreateChild(), "trophies");
            return _commandProxy.Execute(
                    "BRITEVEX.FeatureInfo",
                    "OpenFeatureInfo",
                        infoContext)
                .Catch( ex => {}, Unit.Nothing, stopToken);
        }
    }
}
