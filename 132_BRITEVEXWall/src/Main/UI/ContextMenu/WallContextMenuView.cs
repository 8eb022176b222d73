/*
 * Wraps a scene object holding a single copy button as a context-menu view. The constructor
 * forwards the button's clicks to CopyButtonClicked, ShowPanel and HidePanel toggle the whole
 * control's Hidden flag, and disposal raises Disposing first. InitializeComponents has to fill
 * _copyBtn before the constructor body subscribes to it.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Wall.Main.UI.ContextMenu
{
    [SceneResource("Wall/MainVer2/sceneCopyBtn.object")]
    public class WallContextMenuView : UIControlV3, IWallContextMenuView
    {
        #region Events
        public event System.Action Disposing = delegate { };
        public event System.Action CopyButtonClicked = delegate { };
        #endregion

        #region Fields
        public ButtonNode _copyBtn;
        public BitmapTextNode _txtCopy;

        public ButtonNode TouchHookIgnoredElement => _copyBtn;
        #endregion

        #region Constructors
        public WallContextMenuView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The lambda looks up the event when the click happens, so handlers added later are
            // still reached. The empty default delegate means no null check is needed.
            _copyBtn.Clicked += () => CopyButtonClicked();
        }
        #endregion

        #region Public Methods

        public void ShowPanel()
        {
            Hidden = false;
        }

        public void HidePanel()
        {
            Hidden = true;
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Raised before base disposal, so listeners still see a live control.
            Disposing();
            base.Dispose(disposing);
        }

        public void CopyBtn_Up()
        {
            _copyBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _copyBtn = _sceneObject.FindById<ButtonNode>("copyBtn");
            _txtCopy = _copyBtn.FindById<BitmapTextNode>("txtCopy");
            base.InitializeComponents();
        }
        #endregion
    }
}
