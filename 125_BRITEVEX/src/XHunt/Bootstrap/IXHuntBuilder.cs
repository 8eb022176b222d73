/*
 * Builds the hunt's presentation root, with a boolean result, from a hunt context.
 */
using BRITEVEX.Viper;
using BRITEVEX.XHunt.API.Context;

namespace BRITEVEX.XHunt.Bootstrap
{
    internal interface IXHuntBuilder
    {
        PresentationRootWithResult<bool> Build(IXHuntContext context);
    }
}
