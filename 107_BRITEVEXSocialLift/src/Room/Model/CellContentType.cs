/*
 * None aliases Unknown at 0; Hall and SlotMachine are the other two content kinds.
 */
namespace BRITEVEX.SocialLift.Room.Model
{
    public enum CellContentType
    {
        Unknown = 0,
        None = Unknown,
        Hall = 1,
        SlotMachine = 2
    }
}
