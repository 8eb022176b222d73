/*
 * Exposes the view context and controller that trophies code runs within.
 */
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Trophies.Api.Context
{
    public interface ITrophiesContext
    {
        SF.Common.UI.IViewContext ViewContext { get; }

        ControllerBase FeatureContainer { get; }
    }
}
