using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Calendar.View
{
    /// <summary>The twelve month girls (girl_1 to girl_12) that the calendar's months show, one scene for them all.</summary>
    [MultiSceneResource(SceneVersion.V3, "Calendar/sceneCalendarGirls@.object")]
    public class CalendarGirlView : UIControlV3
    {
        public CalendarGirlView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
    }
}
