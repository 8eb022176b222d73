// Machine 423's reel modes, written from 457's callers: the real values are not in the tree (invented order).
namespace BRITEVEX.Machines.Games.Game423
{
    public enum MontezumaReels
    {
        RobinHood2x5FreeSpinsReelMode_10FreeSpins,
        RobinHood3x5FreeSpinsReelMode_10FreeSpins,
        RobinHood2x5FreeSpinsReelMode_Repeating,
        RobinHood3x5FreeSpinsReelMode_Repeating
    }
}
