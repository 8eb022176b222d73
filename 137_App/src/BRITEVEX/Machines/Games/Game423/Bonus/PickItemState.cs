// Stand-in: machine 423's own bonus is not in the tree; what its two-item pick chose (machine 457 re-skins it): the regular
// or the super free spins.
namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public enum PickItemState
    {
        RegularFreeSpins,
        SuperFreeSpins
    }
}
