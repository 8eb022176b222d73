/*
 * Main mascot screen: a root scene, holder nodes for each sub-view, a touch area, and two layout
 * states.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.ClansMascot.Character.View
{
    internal interface IClansMascotMainView
    {
        AbstractNode MainScene { get; }

        ContainerNode MascotTimerHolder { get; }
        ContainerNode MascotProgressHolder { get; }
        ContainerNode MascotIntroHolder { get; }
        ContainerNode MascotCharacterHolder { get; }
        WidgetNode MascotItemsListHolder { get; }
        ContainerNode SpeechBalloonHolder { get; }

        WidgetNode MascotTouchArea { get; }

        /// <summary>
        /// Switches the layout between the default state and the items page state.
        /// </summary>
        void SetDefaultViewState();
        void SetItemsPageViewState();
    }
}
