/*
 * None is 0 and so the default; this is the type IMachineStateDtoEnumConverter returns for an
 * indication name.
 */
namespace BRITEVEX.SocialLift.Room.Model
{
    public enum MachineIndicationType
    {
        None = 0,
        Hot = 1,
        Cold = 2
    }
}
