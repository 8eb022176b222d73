/*
 * A generic jackpot info or error popup. The caller fills in the button, title and body through
 * WithText, and can add a second line with WithInfo or hide the close button with
 * WithoutCloseButton. Both the close button and the main button close the popup with Unit.Nothing.
 * Many text nodes in the scene hold preset wording that the read-only properties return through
 * GetVisualText. A caller can read that wording and pass it back into WithText, for example
 * TitleTxtAlreadyWon, Line1TxtAlreadyWon and BtnTxtOk.
 */
using System.Linq.Expressions;
using Microsoft.Xna.Framework.GamerServices;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.Jackpot;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Popups/JpRecovery/sceneJPRecovery1Popup@.object", ScreenConstructor.Type2)]
    public class JackpotGeneicInfoPopup : PopupV3<Unit>
    {
        /// <summary>
        /// The fields from here to _oops are assigned in InitializeComponents. WithText and
        /// WithInfo write text only into _btnTxt, _titleTxt, _line1Txt and _line2Txt. The other
        /// text nodes are read through properties.
        /// </summary>
        public ButtonNode _closeBtn;
        public BitmapTextNode _line2Txt;
        public BitmapTextNode _line2Txt_pleaseTryAgainLater;
        public BitmapTextNode _line2Txt_rescueInfo;
        public BitmapTextNode _line2Txt_newGame;
        public BitmapTextNode _line2Txt_alreadyWon;
        public BitmapTextNode _line2Txt_youWinCoins;
        public MultilineBitmapTextNode _line1Txt;
        public MultilineBitmapTextNode _line1Txt_maintenanceUnderConstruction;
        public MultilineBitmapTextNode _line1Txt_rescue;
        public MultilineBitmapTextNode _line1Txt_newGame;
        public MultilineBitmapTextNode _line1Txt_alreadyWon;
        public MultilineBitmapTextNode _line1Txt_youWinCoins;
        public MultilineBitmapTextNode _titleTxt;
        public MultilineBitmapTextNode _titleTxt_newGame;
        public MultilineBitmapTextNode _titleTxt_maintenanceUnderConstruction;
        public MultilineBitmapTextNode _titleTxt_rescue;
        public MultilineBitmapTextNode _titleTxt_alreadyWon;
        public MultilineBitmapTextNode _titleTxt_youWinCoins;
        public ButtonNode _btn;
        public ControlNode _genericPopupsTexts;
        public BitmapTextNode _btnTxt_play;
        public BitmapTextNode _btnTxt_ok;
        public BitmapTextNode _btnTxt;
        public ControlNode _texts;
        public BitmapTextNode _ok;
        public BitmapTextNode _anErrorOccurred;
        public BitmapTextNode _jackpotGameAlreadyPlayed;
        public BitmapTextNode _oops;

        /// <summary>
        /// Each property like this one returns the text the scene node currently displays. Reading
        /// it gives the scene's own wording without repeating it in code.
        /// </summary>
        public string BtnTxtOk
        {
            get
            {
                return _btnTxt_ok.GetVisualText();
            }
        }

        public string TitleTxtYouWinCoins
        {
            get
            {
                return _titleTxt_youWinCoins.GetVisualText();
            }
        }

        public string Line1TxtYouWinCoins
        {
            get
            {
                return _line1Txt_youWinCoins.GetVisualText();
            }
        }

        public string Line2TxtYouWinCoins
        {
            get
            {
                return _line2Txt_youWinCoins.GetVisualText();
            }
        }

        /// <summary>
        /// Reads the same node as JackpotGameAlreadyPlayedText, so both properties always return
        /// the same string.
        /// </summary>
        public string JackpotGameAlreadyPlayed
        {
            get
            {
                return _jackpotGameAlreadyPlayed.GetVisualText();
            }
        }

        public string TitleTxtAlreadyWon
        {
            get
            {
                return _titleTxt_alreadyWon.GetVisualText();
            }
        }

        public string Line1TxtAlreadyWon
        {
            get
            {
                return _line1Txt_alreadyWon.GetVisualText();
            }
        }

        public string Line2TxtAlreadyWon
        {
            get
            {
                return _line2Txt_alreadyWon.GetVisualText();
            }
        }

        public string TitleTxtNewGame
        {
            get
            {
                return _titleTxt_newGame.GetVisualText();
            }
        }

        public string Line1TxtNewGame
        {
            get
            {
                return _line1Txt_newGame.GetVisualText();
            }
        }

        public string Line2TxtNewGame
        {
            get
            {
                return _line2Txt_newGame.GetVisualText();
            }
        }

        /// <summary>
        /// Runs after InitializeComponents has assigned the nodes, since it uses _closeBtn, _btn,
        /// _line2Txt and _titleTxt directly.
        /// </summary>
        public JackpotGeneicInfoPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            base.HandleCloseButton(_closeBtn);
            // The main button closes the popup the same way the close button does, so either one
            // ends the popup with Unit.Nothing.
            _btn.Clicked += () => DoClose(Unit.Nothing);
            // The second line starts hidden and inactive. It appears only if WithInfo is called.
            _line2Txt.Visible = _line2Txt.Active = false;
            _titleTxt.TextRenderer.VerticalAlignment = Monosyne.Renderers.VAlignment.Center;
        }

        /// <summary>
        /// The button text goes to a single-line renderer, while the title and body go to block
        /// renderers because those nodes are multiline. Returns this for chaining with WithInfo and
        /// WithoutCloseButton.
        /// </summary>
        public JackpotGeneicInfoPopup WithText(string button, string title, string body)
        {
            _btnTxt.TextLineRenderer.Text = button;
            _titleTxt.TextBlockRenderer.Text = title;
            _line1Txt.TextBlockRenderer.Text = body;
            return this;
        }

        public JackpotGeneicInfoPopup WithInfo(string info)
        {
            // Visible and Active are both set, mirroring the constructor, which clears both.
            _line2Txt.Visible = _line2Txt.Active = true;
            _line2Txt.TextLineRenderer.Text = info;
            return this;
        }

        public JackpotGeneicInfoPopup WithoutCloseButton()
        {
            // Both flags are cleared, so the close button is hidden and deactivated. The main
            // button can still close the popup.
            _closeBtn.Active = _closeBtn.Visible = false;
            return this;
        }

        /// <summary>
        /// These methods post hover and release events to the buttons' state machines. The strings
        /// must match event names in the scene.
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

        public void Btn_NoSoundHover()
        {
            _btn.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_YesSoundHover()
        {
            _btn.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_Up()
        {
            _btn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Most nodes are searched from the scene root. BtnTxt is searched under _btn, texts under
        /// _genericPopupsTexts, and ok, anErrorOccurred, jackpotGameAlreadyPlayed and oops under
        /// _texts, so each parent must be assigned before its children.
        /// </summary>
        protected override void InitializeComponents ()
		{
			_closeBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");
			_line2Txt = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("Line2Txt");
			_line2Txt_pleaseTryAgainLater = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("line2Txt_pleaseTryAgainLater");
			_line2Txt_rescueInfo = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("line2Txt_rescueInfo");
			_line2Txt_newGame = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("line2Txt_newGame");
			_line2Txt_alreadyWon = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("line2Txt_alreadyWon");
			_line2Txt_youWinCoins = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("line2Txt_youWinCoins");
			_line1Txt = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("Line1Txt");
			_line1Txt_maintenanceUnderConstruction = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("line1Txt_maintenanceUnderConstruction");
			_line1Txt_rescue = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("line1Txt_rescue");
			_line1Txt_newGame = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("line1Txt_newGame");
			_line1Txt_alreadyWon = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("line1Txt_alreadyWon");
			_line1Txt_youWinCoins = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("line1Txt_youWinCoins");
			_titleTxt = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("TitleTxt");
			_titleTxt_newGame = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleTxt_newGame");
			_titleTxt_maintenanceUnderConstruction = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleTxt_maintenanceUnderConstruction");
			_titleTxt_rescue = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleTxt_rescue");
			_titleTxt_alreadyWon = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleTxt_alreadyWon");
			_titleTxt_youWinCoins = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleTxt_youWinCoins");
			_btn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("Btn");
			_genericPopupsTexts = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("genericPopupsTexts");
			_btnTxt_play = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("btnTxt_play");
			_btnTxt_ok = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("btnTxt_ok");
			_btnTxt = _btn.FindById<Monosyne.Scene.V3.BitmapTextNode>("BtnTxt");
			_texts = _genericPopupsTexts.FindById<Monosyne.Scene.V3.ControlNode>("texts");
			_ok = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("ok");
			_anErrorOccurred = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("anErrorOccurred");
			_jackpotGameAlreadyPlayed = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("jackpotGameAlreadyPlayed");
			_oops = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("oops");
			base.InitializeComponents ();
		} // InitializeComponents
        /// <summary>
        /// OkText, AnErrorOccurredText, JackpotGameAlreadyPlayedText and OopsText read the nodes
        /// under the "texts" container. This is the same wording-from-the-scene approach as the
        /// properties above.
        /// </summary>
        public string OkText
        {
            get
            {
                return _ok.GetVisualText();
            }
        }

        public string AnErrorOccurredText
        {
            get
            {
                return _anErrorOccurred.GetVisualText();
            }
        }

        public string JackpotGameAlreadyPlayedText
        {
            get
            {
                return _jackpotGameAlreadyPlayed.GetVisualText();
            }
        }

        public string OopsText
        {
            get
            {
                return _oops.GetVisualText();
            }
        }
    }
}
