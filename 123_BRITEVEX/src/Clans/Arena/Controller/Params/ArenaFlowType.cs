/*
 * Lists the flows into the clan arena: regular, invite, quick join or search.
 */
namespace BRITEVEX.Clans.Arena.Controller.Params
{
    public enum ArenaFlowType
    {
        Regular,
        Invite,
        QuickJoin,
        Search
    }
}
