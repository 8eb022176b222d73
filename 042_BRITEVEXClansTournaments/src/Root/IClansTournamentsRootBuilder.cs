/*
 * Declares a builder that produces a PresentationRoot from an IViewContext.
 */
using SF.Common.UI;
using BRITEVEX.Viper;
namespace BRITEVEX.ClansTournaments.Root
{
    public interface IClansTournamentsRootBuilder
    {
        PresentationRoot Build(IViewContext context);
    }
}
