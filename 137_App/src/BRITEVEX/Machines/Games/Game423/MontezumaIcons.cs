// Machine 423's icons, written from 457's callers: the real values are not in the tree (invented order).
namespace BRITEVEX.Machines.Games.Game423
{
    public enum MontezumaIcons
    {
        Scatter,
        Scatter_10,
        Wild,
        Retrigger
    }
}
