/*
 * Contract for building a PresentationRoot from a trophies context.
 */
using BRITEVEX.Trophies.Api.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.Trophies.Root.Bootstrapper
{
    public interface ITrophiesBuilder
    {
        PresentationRoot Build(ITrophiesContext context);
    }
}
