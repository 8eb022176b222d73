// Stand-in written from the program's callers: Monosyne.Content.Exceptions.ExceptionsExtensions is used here but not held by this program.

namespace Monosyne.Content.Exceptions
{
    public static partial class ExceptionsExtensions
    {
        public static global::Monosyne.Scene.V3.ControlNode FindByControl(this global::Monosyne.Scene.V3.ContainerNode self) => default;
    }
}
