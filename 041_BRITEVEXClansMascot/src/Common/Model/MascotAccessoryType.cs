/*
 * Accessory kinds; Unknown is zero, so it is the default value.
 */
namespace BRITEVEX.ClansMascot.Common.Model
{
    public enum MascotAccessoryType
    {
        Unknown,
        Basic,
        Extended
    }
}
