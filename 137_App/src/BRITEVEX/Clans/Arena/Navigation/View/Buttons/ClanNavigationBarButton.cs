// A button of the clan navigation bar (My Clan, Wall, Chests, ...): selected while its page is shown; the Wall's shows
// the count of unread wall messages.
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    [SceneResource("Clans/NavigationBarVer2/sceneNavigationBarButton.object")]
    public class ClanNavigationBarButton : ClanNavigationButton
    {
        public ControlNode _selected;
        public ControlNode _counter;
        public BitmapTextNode _counterTxt;

        public ClanNavigationBarButton(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The button begins unselected and with no unread count; IsSelected reads the selected
            // marker's visibility, so no separate flag has to be kept in step with it.
            _selected.Hidden = true;
            _counter.Hidden = true;
        }

        protected override void InitializeComponents()
        {
            // The base looks up the button and caption nodes that every navigation button has;
            // this adds the nodes only a bar button has, found by their ids in the scene.
            base.InitializeComponents();
            _selected = _sceneObject.FindById<ControlNode>("selected");
            _counter = _sceneObject.FindById<ControlNode>("counter");
            _counterTxt = _sceneObject.FindById<BitmapTextNode>("counterTxt");
        }

        public bool IsSelected => !_selected.Hidden;

        public void Select() => _selected.Hidden = false;

        public void Unselect() => _selected.Hidden = true;

        public void HideCounter() => _counter.Hidden = true;

        /// <summary>
        /// The text is set before the counter is shown, so it never appears with an old count;
        /// HideCounter hides it without clearing the text.
        /// </summary>
        public void ShowAndChangeCounterText(string unreadMessagesCountText)
        {
            _counterTxt.Text = unreadMessagesCountText;
            _counter.Hidden = false;
        }
    }
}
