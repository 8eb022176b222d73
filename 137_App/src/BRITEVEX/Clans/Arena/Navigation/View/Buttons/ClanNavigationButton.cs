// A button of the clan navigation popup (123's ClanNavigationBarPresenter adds the bar, more and more-menu buttons that
// the button builder makes): its button node and caption; a tap raises Clicked with the button itself.
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    public abstract class ClanNavigationButton : UIControlV3, IClanNavigationButton
    {
        public ButtonNode _button;
        public BitmapTextNode _nameTxt;

        protected ClanNavigationButton(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _button.Clicked += () => Clicked(this);
        }

        protected override void InitializeComponents()
        {
            _button = _sceneObject.FindById<ButtonNode>("button");
            _nameTxt = _sceneObject.FindById<BitmapTextNode>("nameTxt");
        }

        public event Action<IClanNavigationButton> Clicked = delegate { };

        /// <summary>The node that takes the taps (the more menu ignores its touches when it closes on a touch outside).</summary>
        public AbstractNode Button => _button;

        public void SetText(string buttonText)
        {
            _nameTxt.Text = buttonText;
        }
    }
}
