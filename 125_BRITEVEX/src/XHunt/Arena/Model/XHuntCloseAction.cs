/*
 * Close outcomes for the arena: none, close, or open a machine.
 */
namespace BRITEVEX.XHunt.Arena.Model
{
    internal enum XHuntCloseAction
    {
        None,
        Close,
        OpenMachine
    }
}
