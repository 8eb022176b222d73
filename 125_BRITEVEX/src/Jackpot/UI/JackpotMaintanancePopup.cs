/*
 * Shows a jackpot error or maintenance popup with a title, a body line, an optional second info
 * line, a main button and a close button. Callers set the visible texts through the chained
 * WithText, WithInfo and WithoutCloseButtonInfo calls, each of which returns the popup. The scene
 * also holds nodes with predefined messages for maintenance, rescue, an already played game and
 * errors. The string properties expose their displayed text so callers can pass it into WithText.
 * The main button closes the popup with Unit.Nothing, and the back button is ignored once the
 * close button has been hidden.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;

namespace BRITEVEX.Jackpot.UI
{
    /// <summary>
    /// Names the scene whose nodes InitializeComponents looks up by id.
    /// </summary>
    [SceneResource("Popups/JpRecovery/sceneJPRecovery2Popup@.object", ScreenConstructor.ScreenV3)]
    public class JackpotMaintanancePopup : PopupV3<Unit>
    {
        /// <summary>
        /// Filled by InitializeComponents; several suffixed nodes hold predefined texts read
        /// through the properties, while _titleTxt, _line1Txt, _line2Txt and _btnTxt are the nodes
        /// that WithText and WithInfo write to.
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
        /// <summary>
        /// Parent of the texts group that holds the generic wording nodes read by OkText,
        /// AnErrorOccurredText, JackpotGameAlreadyPlayedText and OopsText.
        /// </summary>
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
        /// Returns the displayed text of a predefined node, for use as the button argument of
        /// WithText.
        /// </summary>
        public string BtnTxtOk
        {
            get
            {
                return  _btnTxt_ok.GetVisualText();
            }
        }

        public string TitleTxtMaintenanceUnderConstruction
        {
            get
            {
                return _titleTxt_maintenanceUnderConstruction.GetVisualText();
            }
        }

        public string Line1TxtMaintenanceUnderConstruction
        {
            get
            {
                return _line1Txt_maintenanceUnderConstruction.GetVisualText();
            }
        }

        public string Line2TxtPleaseTryAgainLater
        {
            get
            {
                return  _line2Txt_pleaseTryAgainLater.GetVisualText();
            }
        }

        public string BtnTxtPlay
        {
            get
            {
                return  _btnTxt_play.GetVisualText();
            }
        }

        public string TitleTxtRescue
        {
            get
            {
                return  _titleTxt_rescue.GetVisualText();
            }
        }

        public string Line1TxtRescue
        {
            get
            {
                return  _line1Txt_rescue.GetVisualText();
            }
        }

        public string Line2TxtRescueInfo
        {
            get
            {
                return _line2Txt_rescueInfo.GetVisualText();
            }
        }

        /// <summary>
        /// Relies on _closeBtn, _btn and _line2Txt already being assigned by InitializeComponents
        /// during base construction.
        /// </summary>
        public JackpotMaintanancePopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            base.HandleCloseButton(this._closeBtn);
            // The main button closes with Unit.Nothing as the result; the next line hides the
            // second text line until WithInfo shows it.
            this._btn.Clicked += () => this.DoClose(Unit.Nothing);
            (_line2Txt as GameComponent).Visible = (_line2Txt as GameComponent).Active = false;
        }

        /// <summary>
        /// The button text goes to a single-line renderer while the title and body use block
        /// renderers, matching their node types.
        /// </summary>
        public JackpotMaintanancePopup WithText(string button, string title, string body)
        {
            this._btnTxt.TextLineRenderer.Text = button;
            this._titleTxt.TextBlockRenderer.Text = title;
            this._line1Txt.TextBlockRenderer.Text = body;
            return this;
        }

        /// <summary>
        /// Makes the second line visible and active again before setting its text; without this
        /// call the line stays hidden.
        /// </summary>
        public JackpotMaintanancePopup WithInfo(string info)
        {
            (_line2Txt as GameComponent).Visible = (_line2Txt as GameComponent).Active = true;
            this._line2Txt.TextLineRenderer.Text = info;

            return this;
        }

        /// <summary>
        /// Hiding the close button also disables the back button, because OnBackButton checks the
        /// close button's visibility.
        /// </summary>
        public JackpotMaintanancePopup WithoutCloseButtonInfo()
        {
            (_closeBtn as GameComponent).Active = (_closeBtn as GameComponent).Visible = false;
            return this;
        }
        
        protected override void OnBackButton()
        {
            // The base behaviour runs only while the close button is shown, so a popup built with
            // WithoutCloseButtonInfo cannot be dismissed with the back button.
            if ((this._closeBtn as GameComponent).Visible)
                base.OnBackButton();
        }
         
        /// <summary>
        /// These handlers forward named events to the close button's state machine; the Btn_
        /// handlers below do the same for the main button.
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
        /// Most nodes are found from the scene root, but _btnTxt is looked up under _btn and the
        /// four generic texts under _texts, which itself sits under _genericPopupsTexts, so each of
        /// these parents must be assigned before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _line2Txt = _sceneObject.FindById<BitmapTextNode>("Line2Txt");
            _line2Txt_pleaseTryAgainLater = _sceneObject.FindById<BitmapTextNode>("line2Txt_pleaseTryAgainLater");
            _line2Txt_rescueInfo = _sceneObject.FindById<BitmapTextNode>("line2Txt_rescueInfo");
            _line2Txt_newGame = _sceneObject.FindById<BitmapTextNode>("line2Txt_newGame");
            _line2Txt_alreadyWon = _sceneObject.FindById<BitmapTextNode>("line2Txt_alreadyWon");
            _line2Txt_youWinCoins = _sceneObject.FindById<BitmapTextNode>("line2Txt_youWinCoins");
            _line1Txt = _sceneObject.FindById<MultilineBitmapTextNode>("Line1Txt");
            _line1Txt_maintenanceUnderConstruction = _sceneObject.FindById<MultilineBitmapTextNode>("line1Txt_maintenanceUnderConstruction");
            _line1Txt_rescue = _sceneObject.FindById<MultilineBitmapTextNode>("line1Txt_rescue");
            _line1Txt_newGame = _sceneObject.FindById<MultilineBitmapTextNode>("line1Txt_newGame");
            _line1Txt_alreadyWon = _sceneObject.FindById<MultilineBitmapTextNode>("line1Txt_alreadyWon");
            _line1Txt_youWinCoins = _sceneObject.FindById<MultilineBitmapTextNode>("line1Txt_youWinCoins");
            _titleTxt = _sceneObject.FindById<MultilineBitmapTextNode>("TitleTxt");
            _titleTxt_newGame = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt_newGame");
            _titleTxt_maintenanceUnderConstruction = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt_maintenanceUnderConstruction");
            _titleTxt_rescue = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt_rescue");
            _titleTxt_alreadyWon = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt_alreadyWon");
            _titleTxt_youWinCoins = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt_youWinCoins");
            _btn = _sceneObject.FindById<ButtonNode>("Btn");
            _genericPopupsTexts = _sceneObject.FindById<ControlNode>("genericPopupsTexts");
            _btnTxt_play = _sceneObject.FindById<BitmapTextNode>("btnTxt_play");
            _btnTxt_ok = _sceneObject.FindById<BitmapTextNode>("btnTxt_ok");
            _btnTxt = _btn.FindById<BitmapTextNode>("BtnTxt");
            _texts = _genericPopupsTexts.FindById<ControlNode>("texts");
            _ok = _texts.FindById<BitmapTextNode>("ok");
            _anErrorOccurred = _texts.FindById<BitmapTextNode>("anErrorOccurred");
            _jackpotGameAlreadyPlayed = _texts.FindById<BitmapTextNode>("jackpotGameAlreadyPlayed");
            _oops = _texts.FindById<BitmapTextNode>("oops");
            base.InitializeComponents();
        }

        /// <summary>
        /// Generic wording read from the texts group, available to callers that build an error
        /// message with WithText.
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
