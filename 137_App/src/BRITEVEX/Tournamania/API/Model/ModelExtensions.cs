// Stand-in written from the program's callers: BRITEVEX.Tournamania.API.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.Tournamania.API.Model
{
    public static partial class ModelExtensions
    {
        public static void AcceptAllTouchEvent(this global::Monosyne.Scene.V3.Widgets.WidgetNode self) { }
        public static dynamic CalculateTransformModel(this global::Monosyne.Scene.V3.ContainerNode self) => default;
        public static void SetColumnResizeMode(this global::Monosyne.Scene.V3.Widgets.TableNode self, int arg0, dynamic stretch) { }
        /// <summary>Shows the sprite sheet on the web image node in place of a loaded image.</summary>
        public static void SetSpriteFrameSheetReference(this global::SF.Common.UI.Controls.V3.WebImageNode self, global::Monosyne.Sprite.SpriteFrameSheet standaloneAvatar) => self.SpriteFrameSheetReference = standaloneAvatar;
        public static void UpdateModelsForAllParents(this global::BRITEVEX.Machines.Tournamania.View.TournamaniaPlayerIcon self) { }
    }
}
