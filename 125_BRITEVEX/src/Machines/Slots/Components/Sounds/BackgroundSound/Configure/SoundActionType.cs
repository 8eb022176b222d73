/*
 * Kinds of sound action; Empty comes first, so it is the default value (0) of this type.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure
{
    public enum SoundActionType
    {
        Empty,
        Play,
        Stop,
        Pause,
        ChangeVolume
    }
}
