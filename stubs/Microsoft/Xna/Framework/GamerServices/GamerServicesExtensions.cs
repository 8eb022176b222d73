// Stand-in written from the program's callers: Microsoft.Xna.Framework.GamerServices.GamerServicesExtensions is used here but not held by this program.

namespace Microsoft.Xna.Framework.GamerServices
{
    public static partial class GamerServicesExtensions
    {
        public static string GetVisualText(this global::Monosyne.Scene.V3.BitmapTextNode self) => default;
        public static string GetVisualText(this global::Monosyne.Scene.V3.MultilineBitmapTextNode self) => default;
    }
}
