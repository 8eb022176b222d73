// Stand-in for the Monosyne engine's device context (Monosyne.Graphics.DeviceContext): the screen's projection, whose
// planes are the visible area in world units.
namespace Monosyne.Graphics
{
    public class DeviceContext
    {
        public ProjectionState ProjectionState { get; } = new ProjectionState();
    }

    public class ProjectionState
    {
        public ProjectionDescription Description { get; } = new ProjectionDescription();
    }

    public class ProjectionDescription
    {
        public RectangleF Planes;
    }
}
