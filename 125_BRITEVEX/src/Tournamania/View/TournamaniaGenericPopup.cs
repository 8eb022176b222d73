/*
 * Configures one reusable tournament info popup for three cases: a level requirement, maintenance,
 * and a Facebook connect offer. Each case posts state-machine events that switch the visible
 * content and button layout, then copies label text from hidden template text nodes onto the OK
 * button labels. InitializeComponents resolves the scene nodes by id, the constructor wires the
 * close and OK buttons, and a caller then picks one As method before showing the popup. The
 * _connectToFbOnOk flag is the only state carried between configurations, and each As method sets
 * it, so the last call decides whether OK also raises ConnectToFacebook.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Tournamania.View
{
	/// <summary>
	/// SemiReusable scene: builder calls such as AsConnectToFbInfo reconfigure the same
	/// instance, so each call sets which actions the OK button performs.
	/// </summary>
	[SceneResource("Tournamania/sceneTournamaniaGenericPopup@.object", ScreenConstructor.SemiReusable)]
	public class TournamaniaGenericPopup : PopupV3<Unit>
	{
		public ControlNode _headerIcon;
		public ButtonNode _closeBtn;
		public ControlNode _intro;
		public ControlNode _content;
		public ControlNode _mediumButtonTexts;
		public ControlNode _buttonContainer;
		public BitmapTextNode _introTxt;
		public BitmapTextNode _popularTitleTxt;
		public MultilineBitmapTextNode _popularTxt;
		public BitmapTextNode _keepPlayingTitle;
		public MultilineBitmapTextNode _keepPlayingLevelNumberTxt;
		public BitmapTextNode _facebookJoinTitle;
		public MultilineBitmapTextNode _facebookJoinTxt;
		public MultilineBitmapTextNode _liveUpgradedTxt;
		public BitmapTextNode _mediumButtonTxt_back_to_lobby;
		public BitmapTextNode _txtFBConnect;
		public BitmapTextNode _mediumButtonTxt_keep_playing;
		public BitmapTextNode _txtBtnLiveOk;
		public ButtonNode _okBtn;
		public IReadOnlyCollection<BitmapTextNode> _okBtnGenericPopupButtonTxt;

		/// <summary>
		/// The body reads _closeBtn and _okBtn, so InitializeComponents must already have filled
		/// them. Both OK handlers are added once per instance. The As methods only toggle the flag
		/// and never add handlers, so reusing the popup does not stack clicks.
		/// </summary>
		public TournamaniaGenericPopup(ContainerNode node, TournamaniaPopupBehavior deviceBehavior, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			HandleCloseButton(_closeBtn);
			deviceBehavior.DisplayIosCaution(Intro_Show);
			_okBtn.Clicked += () => DoClose(Unit.Nothing);
			_okBtn.Clicked += () => { if (_connectToFbOnOk) ConnectToFacebook(); };
		}

		/// <summary>
		/// Shows the minimum-level notice. The flag is cleared so that an instance last set up by
		/// AsConnectToFbInfo no longer raises ConnectToFacebook on OK. The header icon keeps
		/// whatever state an earlier configuration left it in. For minLevel 12 the level text
		/// becomes "12".
		/// </summary>
		public TournamaniaGenericPopup AsLevelInfo(int minLevel)
		{
			Content_ShowKeepPlaying();
			ButtonContainer_ShowSmallButton();
			_connectToFbOnOk = false;
			// FindAllById can return several label nodes under OkBtn, so each of them gets the
			// same text.
			foreach (var bitmapTextNode in _okBtnGenericPopupButtonTxt)
			{
				bitmapTextNode.TextLineRenderer.Text = _txtBtnLiveOk.GetVisualText();
			}
			_keepPlayingLevelNumberTxt.TextRenderer.Text = minLevel.ToString();
			return this;
		}

		/// <summary>
		/// Sets up the maintenance notice with a cup header and a medium button whose label depends
		/// on the button kind.
		/// </summary>
		public TournamaniaGenericPopup AsMaintenance(TournamaniaGenericPopupBtn tournamaniaGenericPopupBtn)
		{
			HeaderIcon_ShowCup();
			Content_ShowMaintenanceMode();
			_connectToFbOnOk = false;
			ButtonContainer_ShowMediumButton();
			// Any kind other than BackToLobby or KeepPlaying falls through the switch and leaves
			// every OK label empty.
			var text = string.Empty;
			switch (tournamaniaGenericPopupBtn)
			{
				case TournamaniaGenericPopupBtn.BackToLobby:
					text = _mediumButtonTxt_back_to_lobby.GetVisualText();
					break;
				case TournamaniaGenericPopupBtn.KeepPlaying:
					text = _mediumButtonTxt_keep_playing.GetVisualText();
					break;
			}
			foreach (var txt in _okBtnGenericPopupButtonTxt)
			{
				txt.TextLineRenderer.Text = text;
			}
			return this;
		}

		/// <summary>
		/// Starts with an empty handler, so raising the event needs no null check even when there
		/// are no subscribers.
		/// </summary>
		public event Action ConnectToFacebook = () => { };

		/// <summary>
		/// False by default, so a popup shown before any As call only closes on OK.
		/// </summary>
		private bool _connectToFbOnOk;

		/// <summary>
		/// Sets up the Facebook connect offer. Like AsLevelInfo, it leaves the header icon
		/// unchanged.
		/// </summary>
		public TournamaniaGenericPopup AsConnectToFbInfo()
		{
			Content_ShowWinBig();
			ButtonContainer_ShowFacebookConnect();
			foreach (var bitmapTextNode in _okBtnGenericPopupButtonTxt)
			{
				bitmapTextNode.TextLineRenderer.Text = _txtFBConnect.GetVisualText();
			}
			// The constructor's handler runs after the close handler, so a click both closes
			// the popup and raises ConnectToFacebook once, however often this method is called.
			_connectToFbOnOk = true;
			return this;
		}

		/// <summary>
		/// Each helper in this group posts one named event to its node's state machine. The As
		/// methods use only some of them.
		/// </summary>
		public void HeaderIcon_ShowText()
		{
			_headerIcon.PostStateMachineEvent("ShowText");
		}

		public void HeaderIcon_ShowCup()
		{
			_headerIcon.PostStateMachineEvent("ShowCup");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		public void Intro_Hide()
		{
			_intro.PostStateMachineEvent("hide");
		}

		public void Intro_Show()
		{
			_intro.PostStateMachineEvent("show");
		}

		public void Content_ShowTooPopular()
		{
			_content.PostStateMachineEvent("ShowTooPopular");
		}

		public void Content_ShowKeepPlaying()
		{
			_content.PostStateMachineEvent("ShowKeepPlaying");
		}

		public void Content_ShowWinBig()
		{
			_content.PostStateMachineEvent("ShowWinBig");
		}

		public void Content_ShowMaintenanceMode()
		{
			_content.PostStateMachineEvent("ShowMaintenanceMode");
		}

		public void ButtonContainer_ShowSmallButton()
		{
			_buttonContainer.PostStateMachineEvent("ShowSmallButton");
		}

		public void ButtonContainer_ShowWideButton()
		{
			_buttonContainer.PostStateMachineEvent("ShowWideButton");
		}

		public void ButtonContainer_ShowFacebookConnect()
		{
			_buttonContainer.PostStateMachineEvent("ShowFacebookConnect");
		}

		public void ButtonContainer_ShowMediumButton()
		{
			_buttonContainer.PostStateMachineEvent("ShowMediumButton");
		}

		public void OkBtn_Up()
		{
			_okBtn.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Containers are resolved from the scene root before their children are searched inside
		/// them, so this order must hold. base.InitializeComponents runs only after every field is
		/// set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_headerIcon = _sceneObject.FindById<ControlNode>("HeaderIcon");
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_intro = _sceneObject.FindById<ControlNode>("intro");
			_content = _sceneObject.FindById<ControlNode>("Content");
			_mediumButtonTexts = _sceneObject.FindById<ControlNode>("MediumButtonTexts");
			_buttonContainer = _sceneObject.FindById<ControlNode>("ButtonContainer");
			_introTxt = _intro.FindById<BitmapTextNode>("IntroTxt");
			_popularTitleTxt = _content.FindById<BitmapTextNode>("popularTitleTxt");
			_popularTxt = _content.FindById<MultilineBitmapTextNode>("PopularTxt");
			_keepPlayingTitle = _content.FindById<BitmapTextNode>("keepPlayingTitle");
			_keepPlayingLevelNumberTxt = _content.FindById<MultilineBitmapTextNode>("KeepPlayingLevelNumberTxt");
			_facebookJoinTitle = _content.FindById<BitmapTextNode>("FacebookJoinTitle");
			_facebookJoinTxt = _content.FindById<MultilineBitmapTextNode>("FacebookJoinTxt");
			_liveUpgradedTxt = _content.FindById<MultilineBitmapTextNode>("LiveUpgradedTxt");
			_mediumButtonTxt_back_to_lobby = _mediumButtonTexts.FindById<BitmapTextNode>("mediumButtonTxt_back_to_lobby");
			_txtFBConnect = _mediumButtonTexts.FindById<BitmapTextNode>("txtFBConnect");
			_mediumButtonTxt_keep_playing = _mediumButtonTexts.FindById<BitmapTextNode>("mediumButtonTxt_keep_playing");
			_txtBtnLiveOk = _mediumButtonTexts.FindById<BitmapTextNode>("txtBtnLiveOk");
			_okBtn = _buttonContainer.FindById<ButtonNode>("OkBtn");
			_okBtnGenericPopupButtonTxt = _okBtn.FindAllById<BitmapTextNode>("GenericPopupButtonTxt");
			base.InitializeComponents();
		}
	}
}
