/*
 * Shows a paged information popup that closes with Unit when its close button is clicked.
 * InitializeComponents binds the root, pages and close-button nodes by id, and the constructor
 * relies on those bindings to attach the click handler. OnShow then posts the "show" event. Pages
 * switch only when "page0" or "page1" is posted to the pages node, and nothing in this class posts
 * either on its own.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Content;
using Monosyne.Ext;

namespace BRITEVEX.SilverLion.View.Popup
{
    [SceneResource("TappingGame/SilverLion/PopupsInfo/sceneInfoPopup@.object", ScreenConstructor.Viper, SceneSource.Sm)]
    public class SilverLionTapGameInfoPopup : PopupV3<Monosyne.Unit>
    {
        public ControlNode _infoPopup;
        public ControlNode _pages;
        public ButtonNode _btn_close;
        
        public SilverLionTapGameInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btn_close.Clicked += () => { DoClose(Monosyne.Unit.Nothing); };
        }
        
        public override void OnShow()
        {
            InfoPopup_Show();
        }

        public void InfoPopup_Default()
        {
            _infoPopup.PostStateMachineEvent("default");
        }
        
        public void InfoPopup_Show()
        {
            _infoPopup.PostStateMachineEvent("show");
        }
        
        public void Pages_Page0()
        {
            _pages.PostStateMachineEvent("page0");
        }
        
        public void Pages_Page1()
        {
            _pages.PostStateMachineEvent("page1");
        }
        
        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _infoPopup = _sceneObject.FindById<ControlNode>("infoPopup");
            // Both children are searched under _infoPopup, so it must be bound first.
            _pages = _infoPopup.FindById<ControlNode>("pages");
            _btn_close = _infoPopup.FindById<ButtonNode>("btn_close");
            
            base.InitializeComponents();
        }
    }
}
