/*
 * Kind of spin; None is the default zero value.
 */
namespace BRITEVEX.Machines.Networking.ExtensionModels
{
    public enum SpinsMode
    {
        None,
        RegularSpin,
        FreeSpin,
        GiftSpin,
    }
}
