/*
 * Popup where a user picks a jackpot cheat type and types a numeric value, then closes it with a
 * JackpotCheatPopupResult. InitializeComponents binds the scene nodes. The constructor then maps
 * each cheat-type button to its label, fills the default texts and wires the clicks. Clicking a
 * type button copies its label into the type text. The send button closes the popup with the model
 * and a validity flag, and HandleCloseButton wires the close button.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using SF.Common.UI;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Controllers.JackpotCheat
{
	[SceneResource("Popups/sceneJackpotCheat@.object", ScreenConstructor.Targa2DS, SceneVersion.V3)]
	public class JackpotCheatPopup : PopupV3<JackpotCheatPopupResult>
	{
		public ButtonNode _closeBtn;
		public ButtonNode _sendCheatBtn;
		public TtfTextEditNode _searchTxt;
		public BitmapTextNode _typeTxt;
		public ButtonNode _stopOnWheelBtn;
		public ButtonNode _winJackpotlBtn;
		public ControlNode _buttonColor;
		public BitmapTextNode _sendCheatBtnBtnName;
		public BitmapTextNode _stopOnWheelBtnBtnName;
		public BitmapTextNode _winJackpotlBtnBtnName;

		/// <summary>
		/// Maps each cheat-type button to the text node that shows its label, so one click handler
		/// can serve both buttons.
		/// </summary>
		private readonly IReadOnlyDictionary<ButtonNode, BitmapTextNode> _textsDependence;

		private string CheatType
		{
			get
			{
				// The selected type is the displayed label text itself, not an enum, so it equals
				// whichever AppResources string was last copied in.
				return _typeTxt.TextLineRenderer.Text;
			}
		}

		private int CheatValue
		{
			get
			{
				int result;
				// Text that is not a valid Int32 yields -1, for example empty text, "12a" or a
				// value above int.MaxValue; "25" yields 25. A typed -1 cannot be told apart from a
				// failed parse.
				if (!int.TryParse(_searchTxt.TextLineRenderer.Text, out result))
				{
					return -1;
				}

				return result;
			}
		}

		public JackpotCheatPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// The button fields must already hold their scene nodes here. A null key makes the
			// Dictionary initializer throw, and the same node used twice would throw as a
			// duplicate key.
			_textsDependence = new Dictionary<ButtonNode, BitmapTextNode>
			{
				{ _stopOnWheelBtn, _stopOnWheelBtnBtnName },
				{ _winJackpotlBtn, _winJackpotlBtnBtnName }
			};

			InitializeTexts();
			SubscribeOnButtons();
		}

		private void InitializeTexts()
		{
			_winJackpotlBtnBtnName.TextLineRenderer.Text = AppResources.JackpotCheat_WinJackpot;
			_stopOnWheelBtnBtnName.TextLineRenderer.Text = AppResources.JackpotCheat_StopOnWheel;
			_sendCheatBtnBtnName.TextLineRenderer.Text = AppResources.JackpotCheat_CheatPopup_SendCheatBtnText;
			_searchTxt.TextLineRenderer.Text = AppResources.JackpotCheat_CheatPopup_DefaultCheatValue;
			// Win jackpot is the preselected type, so sending without clicking a type button uses
			// that label.
			_typeTxt.TextLineRenderer.Text = AppResources.JackpotCheat_WinJackpot;
		}

		private void SubscribeOnButtons()
		{
			HandleCloseButton(_closeBtn);
			_sendCheatBtn.Clicked += SendCheatBtnClicked;

			_stopOnWheelBtn.Clicked += () => CheatTypeClicked(_stopOnWheelBtn);
			_winJackpotlBtn.Clicked += () => CheatTypeClicked(_winJackpotlBtn);
		}

		private void CheatTypeClicked(ButtonNode sender)
		{
			// The indexer throws KeyNotFoundException for a button that is not in
			// _textsDependence; only the two subscribed buttons call this method.
			_typeTxt.TextLineRenderer.Text = _textsDependence[sender].TextLineRenderer.Text;
		}

		private void SendCheatBtnClicked()
		{
			// The popup always closes, even on invalid input. The validity flag decides whether
			// JackpotCheatCommand returns the cheat or its blank fallback.
			DoClose(new JackpotCheatPopupResult(new JackpotCheatModel(CheatType, CheatValue), ValidateUIValues()));
		}

		private bool ValidateUIValues()
		{
			// The CheatValue check parses the text a second time. For example, search text "abc"
			// gives -1, so the result is false.
			return !string.IsNullOrEmpty(_searchTxt.TextLineRenderer.Text) && !string.IsNullOrEmpty(_typeTxt.TextLineRenderer.Text) && CheatValue != -1;
		}

		#region States
		/// <summary>
		/// Each method in this region posts one named event string to a single node's scene state
		/// machine.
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

		public void SendCheatBtn_NoSoundHover()
		{
			_sendCheatBtn.PostStateMachineEvent("noSoundHover");
		}

		public void SendCheatBtn_YesSoundHover()
		{
			_sendCheatBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void SendCheatBtn_Up()
		{
			_sendCheatBtn.PostStateMachineEvent("up");
		}

		public void ButtonColor_Red()
		{
			_buttonColor.PostStateMachineEvent("red");
		}

		public void ButtonColor_Green()
		{
			_buttonColor.PostStateMachineEvent("green");
		}

		public void StopOnWheelBtn_NoSoundHover()
		{
			_stopOnWheelBtn.PostStateMachineEvent("noSoundHover");
		}

		public void StopOnWheelBtn_YesSoundHover()
		{

			_stopOnWheelBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void StopOnWheelBtn_Up()
		{

			_stopOnWheelBtn.PostStateMachineEvent("up");
		}

		public void WinJackpotlBtn_NoSoundHover()
		{

			_winJackpotlBtn.PostStateMachineEvent("noSoundHover");
		}

		public void WinJackpotlBtn_YesSoundHover()
		{

			_winJackpotlBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void WinJackpotlBtn_Up()
		{

			_winJackpotlBtn.PostStateMachineEvent("up");
		}
		#endregion

		protected override void InitializeComponents()
		{
			// The parent buttons are looked up first because the ButtonColor and BtnName nodes are
			// searched for inside them.
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_sendCheatBtn = _sceneObject.FindById<ButtonNode>("SendCheatBtn");
			_searchTxt = _sceneObject.FindById<TtfTextEditNode>("SearchTxt");
			_typeTxt = _sceneObject.FindById<BitmapTextNode>("TypeTxt");
			_stopOnWheelBtn = _sceneObject.FindById<ButtonNode>("StopOnWheelBtn");
			_winJackpotlBtn = _sceneObject.FindById<ButtonNode>("WinJackpotlBtn");

			_buttonColor = _sendCheatBtn.FindById<ControlNode>("ButtonColor");
			_sendCheatBtnBtnName = _sendCheatBtn.FindById<BitmapTextNode>("BtnName");
			_stopOnWheelBtnBtnName = _stopOnWheelBtn.FindById<BitmapTextNode>("BtnName");
			_winJackpotlBtnBtnName = _winJackpotlBtn.FindById<BitmapTextNode>("BtnName");

			// The base step runs only after every field is bound.
			base.InitializeComponents();
		}
	}
}
