/*
 * Wraps one indication's content node in a button frame loaded from a scene, so it can be placed
 * in a layout and animated. InitializeComponents resolves the frame's nodes by id in a chain.
 * Initialize then parents the caller's content under the innermost node and records its priority.
 * The Appear and Play methods drive the frame by posting named events to its state machine. The
 * exposed layout element is the one owned by the outer BtnItem node, so it is usable only after
 * the components are resolved.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View
{
    [SceneResource(@"SlotoCardsVer2/Album/sceneSCSetContainerItem.object", ScreenConstructor.Width1920Height1080, SceneVersion.ScreenWide)]
    public class AlbumIndicationContainer : UIControlV3, ILayoutElementHolder, IIndicationItem
    {
        private AbstractNode _contentNode;
        
        public BoundsLayoutElementNode _btnItem;
        public ControlNode _btnStates;
        public ContainerNode _placeItemBtn;

        public AlbumIndicationContainer(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Element returns the same value; both read _btnItem, so they fail with a null reference
        /// if read before InitializeComponents has assigned it.
        /// </summary>
        public ILayoutElement LayoutElementInterface => _btnItem.LayoutElement;

        /// <summary>
        /// Set only by Initialize; ordering containers compare this value and place lower numbers
        /// first.
        /// </summary>
        public int Priority { get; private set; }

        public AbstractNode Node => this;

        public ILayoutElement Element => LayoutElementInterface;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching on dispose takes the control out of whatever layout node or container
                // it was added to.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public void Initialize(AbstractNode contentNode, int priority)
        {
            // On re-initialization the previous content is detached first, so the slot holds only
            // the latest node.
            if (_contentNode != null)
            {
                _placeItemBtn.RemoveChild(_contentNode);
            }
            _contentNode = contentNode;
            _placeItemBtn.AddChild(_contentNode);
            Priority = priority;
        }

        public void Appear()
        {
            PlayEnteringAnimation();
        }

        public void PlayEnteringAnimation()
        {
            BtnStates_ShowOpenAlbum();
        }

        public void PlaySetOpenAnimation()
        {
            BtnStates_ShowOpenSet();
        }

        public void PlaySetCloseAnimation()
        {
            BtnStates_ShowCloseSet();
        }

        public void BtnStates_Hide()
        {
            _btnStates.PostStateMachineEvent("hide");
        }

        public void BtnStates_ShowOpenAlbum()
        {
            _btnStates.PostStateMachineEvent("ShowOpenAlbum");
        }

        public void BtnStates_ShowOpenSet()
        {
            _btnStates.PostStateMachineEvent("ShowOpenSet");
        }

        public void BtnStates_ShowCloseSet()
        {
            _btnStates.PostStateMachineEvent("ShowCloseSet");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found before it, so the scene must nest the ids
            // as BtnItem, BtnStates, PlaceItemBtn; the base call runs only after all three fields
            // are set.
            _btnItem = _sceneObject.FindById<BoundsLayoutElementNode>("BtnItem");
            _btnStates = _btnItem.FindById<ControlNode>("BtnStates");
            _placeItemBtn = _btnStates.FindById<ContainerNode>("PlaceItemBtn");
            base.InitializeComponents();
        }
    }
}
