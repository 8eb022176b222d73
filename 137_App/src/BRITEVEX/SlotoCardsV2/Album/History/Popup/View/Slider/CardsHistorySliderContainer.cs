using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.CommonViews.Scroll;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View.Slider
{
    /// <summary>
    /// The scroll bar of the cards history table, built like the wild card picker's (its scene placeholder by name).
    /// </summary>
    [SceneResource("SlotoCardsVer2/History/sceneScrollBarContainer.object", ScreenConstructor.PortraitOnly, SceneVersion.Ver2)]
    public class CardsHistorySliderContainer : BaseSliderContainer
    {
        public CardsHistorySliderContainer(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
    }
}
