/*
 * Lists three sources from which an adventure map open request can come.
 */
namespace BRITEVEX.Adventures.Controller
{
    public enum AdventureMapOpenSource
    {
        FromLobby,
        FromMachine,
        FromMachineCompleted
    };
}
