/*
 * The two coin faces the bonus game uses.
 */
namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
    public enum SydneyBonusCoinState
    {
        Head,
        Tail
    }
}
