/*
 * Where a social bonus runs; Undefined is explicitly 0, SocialRoom 1, Slot 2.
 */
namespace BRITEVEX.SocialBonus.Controller
{
    public enum SocialBonusLocation
    {
        Undefined = 0,
        SocialRoom,
        Slot
    }
}
