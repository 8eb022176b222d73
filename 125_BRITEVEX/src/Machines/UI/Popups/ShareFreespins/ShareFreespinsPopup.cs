/*
 * Shows a free-spins sharing popup that closes with Share from its share button, while the close
 * button is handed to the base HandleCloseButton. InitializeComponents looks up the scene nodes,
 * and the constructor body then writes the title and button label, so those lookups must have run
 * before that body.
 */
namespace BRITEVEX.Machines.UI.Popups.ShareFreespins
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using BRITEVEX.CommonViews.Contracts;
    using BRITEVEX.TextResources;

    [SceneResource("Popups/SlotPopups/sceneFreeSpinsPopup@.object", ScreenConstructor.V2, SceneVersion.V1)]
	public class ShareFreespinsPopup : PopupV3<SharingPopupResult>
	{
		public ButtonNode _closeBtn;
		public ButtonNode _shareBtn;
		public BitmapTextNode _titleTxt;
		public BitmapTextNode _t1;
		public BitmapTextNode _t2;
		public BitmapTextNode _btnName;

		public ShareFreespinsPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
            HandleCloseButton(_closeBtn);
            _titleTxt.TextLineRenderer.Text = AppResources.Popups_title_ShareYourLuck;
            _btnName.TextLineRenderer.Text = AppResources.Popups_btnName_ShareFreeSpins;
            _shareBtn.Clicked += () => DoClose(SharingPopupResult.Share);
        }

		/// <summary>
		/// Each of the six methods below posts a single fixed event name, noSoundHover,
		/// yesSoundHover or up, to the close or share button's state machine and does nothing else.
		/// </summary>
		public void CloseBtn_NoSoundHover()		
		{
            _closeBtn.PostStateMachineEvent("noSoundHover");
		}
		
		public void CloseBtn_YesSoundHover()		
		{
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
		
		public void CloseBtn_Up()		
		{
            _closeBtn.PostStateMachineEvent("up");
        }
		
		public void ShareBtn_NoSoundHover()		
		{
            _shareBtn.PostStateMachineEvent("noSoundHover");
        }		
		
		public void ShareBtn_YesSoundHover()		
		{
            _shareBtn.PostStateMachineEvent("yesSoundHover");
        }		
		
		public void ShareBtn_Up()		
		{
            _shareBtn.PostStateMachineEvent("up");
        }		

		protected override void InitializeComponents()
		{
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_shareBtn = _sceneObject.FindById<ButtonNode>("ShareBtn");
			_titleTxt = _sceneObject.FindById<BitmapTextNode>("TitleTxt");
			_t1 = _sceneObject.FindById<BitmapTextNode>("t1");
			_t2 = _sceneObject.FindById<BitmapTextNode>("t2");
			// The label is looked up under the share button rather than the scene root, so the
			// node found belongs to that button.
			_btnName = _shareBtn.FindById<BitmapTextNode>("BtnName");
			base.InitializeComponents();
		}
	}
}
