// Stand-in for the Monosyne engine's child removal modes: Delete and UnloadTexture dispose the removed child (the
// latter also unloads what it loaded); Exit and Deactivate deinitialize it; Scene only takes it out of the scene.
namespace Monosyne.Components
{
    public enum ComponentRemoveMode
    {
        Scene,
        Exit,
        Deactivate,
        Delete,
        UnloadTexture
    }
}
