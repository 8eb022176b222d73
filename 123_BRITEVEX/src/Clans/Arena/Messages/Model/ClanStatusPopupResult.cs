/*
 * Lists the results of the clan status popup: nothing, a find request, a quick join request, or an
 * error.
 */
namespace BRITEVEX.Clans.Arena.Messages.Model
{
    public enum ClanStatusPopupResult
    {
        Nothing,
        RequestedToFind,
        RequestedToQuickJoin,
        Error
    }
}
