/*
 * Kind of pick an item offers; Undefined covers any characteristic string that is not recognized.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public enum BonusGameItemType
    {
        Free,
        Paid,
        Undefined
    }
}
