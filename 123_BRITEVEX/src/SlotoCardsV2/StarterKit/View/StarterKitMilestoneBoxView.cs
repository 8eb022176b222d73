/*
 * Shows one milestone box. The constructor places a web image under the box holder, OnInitialize
 * relays the box button's clicks as OnBoxClicked carrying this view, and the progress view sets Id
 * when it adds the box. Dispose detaches the view from its parent before the base cleanup.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.Utils;
using SF.Common.Utils.Views;
using SF.Common.UI;
using SF.Common.UI.Controls;
using BRITEVEX.Viper.Extensions;
using System;
using SF.Common.UI.Controls.V3;
using UIControlV3 = SF.Common.UI.UIControlV3;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    [SceneResource("SlotoCardsVer2/StarterKit/sceneStarterKitBox.object", ScreenConstructor.Classic, SceneVersion.Ver2)]
    public class StarterKitMilestoneBoxView : UIControlV3, IStarterKitMilestoneBoxView
    {
        private readonly WebImageNode _imageNode;
        #region Implementation of IStarterKitMilestoneBoxView
        public int Id { get; private set; }

        /// <summary>
        /// Starts with an empty handler, so the click lambda needs no null check.
        /// </summary>
        public event Action<IStarterKitMilestoneBoxView> OnBoxClicked = view => { };
        #endregion

	    public ControlNode _containerBoxStarterKitObject;
	    public ButtonNode _boxBtn;
	    public ContainerNode _boxHolder;

        public StarterKitMilestoneBoxView(ContainerNode rootNode, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _imageNode = new WebImageNode(Game, webImageLoader, true);
            _boxHolder.AddChild(_imageNode);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Passing this lets a listener tell boxes apart by Id.
            _boxBtn.Clicked += () => OnBoxClicked(this);
        }

        public void SetImageUrl(string url)
        {
            _imageNode.Url = url;
        }
        protected override void Dispose(bool disposing)
        {            
            // Detaching happens only on explicit disposal, not on the finalizer path.
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as AddMilestoneBox, assigns the id.
        /// </summary>
        internal void SetId(int id)
        {
            Id = id;
        }

        public void BoxBtn_Up()
        {
            _boxBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The lookups chain from container to button to holder, so their order matters.
            _containerBoxStarterKitObject = _sceneObject.FindById<ControlNode>("containerBoxStarterKitObject");
            _boxBtn = _containerBoxStarterKitObject.FindById<ButtonNode>("boxBtn");
            _boxHolder = _boxBtn.FindById<ContainerNode>("boxHolder");
            base.InitializeComponents();
        }
    }
}
