/*
 * Scene path modes Flat, Deep and Custom; Flat is the default zero value.
 */
namespace BRITEVEX.Machines.Slots.Components
{
    public enum ScenePathMode
    {
        Flat,
        Deep,
        Custom
    }
}
