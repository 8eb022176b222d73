/*
 * Shows the intro scene with a single message button and exposes that button's clicks as
 * MessageButtonClicked. InitializeComponents finds the button and the text node inside it, and the
 * constructor then forwards each click to the event.
 */
using ContentSystem.Scenes;
using Lang;
using SF.Common.Bootstrap;
using SF.Common.Localization.Interaction;
using BRITEVEX.Viper.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.View.Controllers;
using BRITEVEX.ClansMascot.UserInterface.Components;
using System;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource(path: "ClansMascot/Intro/sceneIntro.object", screenConstructor: ScreenConstructor.NESTED, SceneVersion.V1)]
    public class ClansMascotSpaceshipView: UIControlV3, IClansMascotSpaceshipView
    {
        public ButtonNode _mascotMessageBtn;

        public BitmapTextNode _mascotMessageButtonTxt;

        public AbstractNode GetView => this;

        /// <summary>
        /// The empty initial handler lets the forwarding lambda raise the event without a null
        /// check.
        /// </summary>
        public event Action MessageButtonClicked = () => { };

        public ClansMascotSpaceshipView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Needs _mascotMessageBtn to be set by InitializeComponents before this line runs.
            // Subscribers added later are still reached because the event is read when the click
            // fires.
            _mascotMessageBtn.Clicked += () => MessageButtonClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        public void MascotMessageBtn_Up()
        {
            _mascotMessageBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _mascotMessageBtn = _sceneObject.FindById<ButtonNode>("mascotMessageBtn");
            // The text node is searched inside the button, so the button lookup must come first.
            _mascotMessageButtonTxt = _mascotMessageBtn.FindById<BitmapTextNode>("mascotMessageButtonTxt");
            base.InitializeComponents();
        }
    }
}
