/*
 * Holds the view context and controller given at construction; neither can change afterwards.
 */
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Trophies.Api.Context
{
    public class TrophiesContext : ITrophiesContext
    {
        public TrophiesContext(SF.Common.UI.IViewContext viewContext, ControllerBase featureController)
        {
            this.ViewContext = viewContext;
            // The controller argument is stored as FeatureContainer.
            this.FeatureContainer = featureController;
        }

        public SF.Common.UI.IViewContext ViewContext { get; }

        public ControllerBase FeatureContainer { get; }
    }
}
