/*
 * Two reward kinds; AddFreeSpins is 0 and thus the default value.
 */
namespace BRITEVEX.BonusGame.Common
{
    public enum BonusFreeSpinsRewardDataTypes
    {
        AddFreeSpins,

        ReplaceFreeSpins
    }
}
