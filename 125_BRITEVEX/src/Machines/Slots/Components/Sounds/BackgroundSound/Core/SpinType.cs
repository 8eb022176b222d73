/*
 * Tells a regular spin from a free spin; Regular is the default value 0.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core
{

    public enum SpinType
    {
        Regular,
        FreeSpin,
    }
}
