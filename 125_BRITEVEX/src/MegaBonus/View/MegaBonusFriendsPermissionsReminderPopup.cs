/*
 * Builds a lobby popup from a scene resource: it looks up its buttons and text nodes by id, wires
 * both the close and Next buttons to close the popup, and sets the Next label from text resources.
 * With logs an impression analytics event for the friends mega bonus dialog and returns the same
 * popup. The remaining public methods forward hover and up events to the two buttons' state
 * machines.
 */
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Analytics;
using BRITEVEX.Shared.Analytics.Events;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Renderers;
using BRITEVEX.Shared;
using BRITEVEX.TextResources;
using SF.Common.UI;
using Monosyne.Scene.V3.Widgets;


namespace BRITEVEX.MegaBonus.View {
	[SceneResource("Popups/LobbyPopups/sceneMegaBonusFriendsPermissionsReminder@.object")]
	public class MegaBonusFriendsPermissionsReminderPopup : PopupV3<Unit> {

		public ButtonNode _closeBtn;
		public BitmapTextNode _titleTxt;
		public BitmapTextNode _line4Txt;
		public BitmapTextNode _line3Txt;
		public ButtonNode _nextBtn;
		public BitmapTextNode _line1Txt;
		public BitmapTextNode _line2Txt;
		public BitmapTextNode _btnName;

		/// <summary>
		/// The body reads _closeBtn, _nextBtn and _btnName, so InitializeComponents must have
		/// assigned them before it runs; Next closes with Unit.Nothing, so the popup carries no
		/// meaningful result.
		/// </summary>
		public MegaBonusFriendsPermissionsReminderPopup (ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base (rootSceneObject, contentManager) {
			this.HandleCloseButton (this._closeBtn);
			this._nextBtn.Clicked += () => this.DoClose (Unit.Nothing);
			this._btnName.TextLineRenderer.Text = AppResources.Popups_btnName_Next;
		}

		/// <summary>
		/// Logs one impression on every call, so calling it twice logs twice; it returns this so it
		/// can be chained.
		/// </summary>
		internal PopupV3<Unit> With (SlotomaniaAnalytics analytics) {
			analytics.LogEvent (PreloginFbDialogsEvents.PreLoginFbDialogImpressionSuccess (FbDialogTypes.MegaBonusForFriends));
			return this;
		}

		/// <summary>
		/// These forwarders post named events, and each string must match an event defined on the
		/// button's state machine in the scene.
		/// </summary>
		public void CloseBtn_NoSoundHover () {
			this._closeBtn.PostStateMachineEvent ("noSoundHover");
		}

		public void CloseBtn_YesSoundHover () {
			this._closeBtn.PostStateMachineEvent ("yesSoundHover");
		}

		public void CloseBtn_Up () {
			this._closeBtn.PostStateMachineEvent ("up");
		}

		public void NextBtn_NoSoundHover () {
			this._nextBtn.PostStateMachineEvent ("noSoundHover");
		}

		public void NextBtn_YesSoundHover () {
			this._nextBtn.PostStateMachineEvent ("yesSoundHover");
		}

		public void NextBtn_Up () {
			this._nextBtn.PostStateMachineEvent ("up");
		}

		protected override void InitializeComponents () {
			this._closeBtn = this._sceneObject.FindById<ButtonNode> ("CloseBtn");
			this._titleTxt = this._sceneObject.FindById<BitmapTextNode> ("TitleTxt");
			this._line4Txt = this._sceneObject.FindById<BitmapTextNode> ("Line4Txt");
			this._line3Txt = this._sceneObject.FindById<BitmapTextNode> ("Line3Txt");
			this._nextBtn = this._sceneObject.FindById<ButtonNode> ("NextBtn");
			this._line1Txt = this._sceneObject.FindById<BitmapTextNode> ("Line1Txt");
			this._line2Txt = this._sceneObject.FindById<BitmapTextNode> ("Line2Txt");
			// BtnName is searched under the Next button rather than the scene root.
			this._btnName = this._nextBtn.FindById<BitmapTextNode> ("BtnName");
			base.InitializeComponents ();
		}
	}
}
