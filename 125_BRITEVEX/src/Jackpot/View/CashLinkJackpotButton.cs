/*
 * Drives a three-button CashLink jackpot scene. It writes pool amounts and winner names into the
 * scene nodes and switches their visuals by posting state-machine events. InitializeComponents
 * fills the node fields by walking down the scene tree. The constructor then groups the winner
 * nodes into CashLinkWinnerElement instances typed "mega" or "super". OnInitialize subscribes to
 * clicks on button_0 to button_2 and forwards them as OnButtonClicked, and Dispose removes those
 * handlers. ChangeButtonState and UpdatePools carry the logic, while the one-line methods each
 * post a single named event to a single node.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource(@"Jackpot/CashLink/Button/scene.object", ScreenConstructor.GpuScene, SceneVersion.Version3)]
    public class CashLinkJackpotButton : UIControlV3
    {
        #region Constants

        /// <summary>
        /// Count of buttons with ids button_0 up to button_2. The subscribe, unsubscribe, enable
        /// and disable loops all depend on this matching the scene.
        /// </summary>
        private const int ButtonsQuantity = 3;
        private const string StatePattern = "state_{0}";
        private const string NamePattern = "button_{0}";

        #endregion

        #region Fields

        /// <summary>
        /// Coin-grab events by state index: 0 is mega, 1 is super and 2 is nolink.
        /// ChangeButtonState indexes this array directly.
        /// </summary>
        private readonly string[] _cashLinkStates = { "mega", "super", "nolink" };
        /// <summary>
        /// Winner displays that SetWinnerElementByType searches. Every entry whose type matches the
        /// winner's jackpot name is updated.
        /// </summary>
        private readonly CashLinkWinnerElement[] _winnerElements;

        #endregion

        #region Scene Elements

        /// <summary>
        /// Set in InitializeComponents. Several children share ids such as prizePoolTxt_0 and
        /// txt_name, so the field names join the parent name to the child id.
        /// </summary>
        public ControlNode _mainButton;
        public ControlNode _sound;
        public ControlNode _selectButton;
        public ButtonNode _button_0;
        public ButtonNode _button_1;
        public ButtonNode _button_2;
        public ControlNode _coinGrab;
        public BitmapTextNode _prizePoolTxt_1;
        public ControlNode _winnerTxt_mega;
        public ContainerNode _super;
        public ContainerNode _mega;
        public BitmapTextNode _button_0prizePoolTxt_0;
        public BitmapTextNode _button_2prizePoolTxt_0;
        public ControlNode _button_0winnerTxt_super;
        public ControlNode _button_2winnerTxt_super;
        public BitmapTextNode _prizePoolTxt_0;
        public ControlNode _winnerTxt_super;
        public BitmapTextNode _megaprizePoolTxt_1;
        public ControlNode _megawinnerTxt_mega;
        public TtfTextNode _button_0winnerTxt_supertxt_name;
        public TtfTextNode _button_2winnerTxt_megatxt_name;
        public TtfTextNode _button_2winnerTxt_supertxt_name;
        public TtfTextNode _winnerTxt_supertxt_name;
        public TtfTextNode _winnerTxt_megatxt_name;

        #endregion

        #region Events

        /// <summary>
        /// Starts with an empty delegate, so ShowPopupOnClick can invoke it without a null check
        /// when nobody has subscribed.
        /// </summary>
        public event Action OnButtonClicked = delegate { };
        #endregion

        #region Constructors

        public CashLinkJackpotButton(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The node fields used here are set in InitializeComponents, so they must already be
            // filled when the base constructor returns, or the elements would hold null nodes. Two
            // elements show mega winners and three show super winners.
            _winnerElements = new[]
                              {
                                  new CashLinkWinnerElement("mega", _winnerTxt_mega, _button_2winnerTxt_megatxt_name),
                                  new CashLinkWinnerElement("mega", _megawinnerTxt_mega, _winnerTxt_megatxt_name),
                                  new CashLinkWinnerElement("super", _button_0winnerTxt_super, _button_0winnerTxt_supertxt_name),
                                  new CashLinkWinnerElement("super", _button_2winnerTxt_super, _button_2winnerTxt_supertxt_name),
                                  new CashLinkWinnerElement("super", _winnerTxt_super, _winnerTxt_supertxt_name)
                              };
        }

        #endregion

        #region public methods

        /// <summary>
        /// Puts the selector into state_N after resetting all five winner texts to default, so no
        /// winner from the previous state stays visible. For example, 1 posts state_1 to the
        /// selector and super to the coin grab. Index 3 has no coin-grab entry and skips that step.
        /// An index below 0 or above 3 throws on the array access, after the selector event has
        /// already been posted.
        /// </summary>
        public void ChangeButtonState(int stateIndex)
        {
            string dialogState = string.Format(StatePattern, stateIndex);
            WinnerTxt_mega_Default();
            MegawinnerTxt_mega_Default();
            WinnerTxt_super_Default();
            Button_0winnerTxt_super_Default();
            Button_2winnerTxt_super_Default();
            _selectButton.PostStateMachineEvent(dialogState);
            if (stateIndex != 3)
            {
                _coinGrab.PostStateMachineEvent(_cashLinkStates[stateIndex]);
            }
        }

        /// <summary>
        /// Requires at least two pools. Index 1 is the bottom pool, shown in the three
        /// prizePoolTxt_0 nodes, and index 0 is the top pool, shown in the two prizePoolTxt_1
        /// nodes. Any further pools are only checked for winners.
        /// </summary>
        public void UpdatePools(JackpotPool[] pools)
        {
            var bottomPool = pools[1].Prize;
            var topPool = pools[0].Prize;
            _prizePoolTxt_0.TextLineRenderer.Text = bottomPool.ToCommaSeparatedString();
            _button_0prizePoolTxt_0.TextLineRenderer.Text = bottomPool.ToCommaSeparatedString();
            _button_2prizePoolTxt_0.TextLineRenderer.Text = bottomPool.ToCommaSeparatedString();
            _prizePoolTxt_1.TextLineRenderer.Text = topPool.ToCommaSeparatedString();
            _megaprizePoolTxt_1.TextLineRenderer.Text = topPool.ToCommaSeparatedString();

            // Each pool with a winner is routed by jackpot name, so a later pool with the same
            // name overwrites an earlier one's winner text. A pool without a winner leaves the
            // previous winner text in place.
            foreach (var pool in pools)
            {
                if (pool.Winner != null)
                {
                    SetWinnerElementByType(pool.Winner);
                }
            }
        }

        #endregion

        #region protected/private methods

        protected override void Dispose(bool disposing)
        {
            // Removes the same handler that OnInitialize attached, looking each button up again by
            // its button_N id.
            for (int i = 0; i < ButtonsQuantity; i++)
            {
                _mainButton.FindById<ButtonNode>(string.Format(NamePattern, i)).Clicked -= ShowPopupOnClick;
            }

            base.Dispose(disposing);
        }

        protected override void OnInitialize()
        {
            for (int i = 0; i < ButtonsQuantity; i++)
            {
                // All three buttons share one handler, so any click raises OnButtonClicked once,
                // with nothing saying which button was pressed.
                _mainButton.FindById<ButtonNode>(string.Format(NamePattern, i)).Clicked += ShowPopupOnClick;
            }
        }

        private void ShowPopupOnClick()
        {
            OnButtonClicked();
        }

        private void SetWinnerElementByType(JackpotWinnerModel winner)
        {
            foreach (var element in _winnerElements)
            {
                // Matches the element types mega and super ignoring case. A jackpot name that
                // matches neither updates nothing, and a match updates every element of that type.
                if (string.Equals(element.Type, winner.JackpotName, StringComparison.OrdinalIgnoreCase))
                {
                    element.SetWinner(winner);
                }
            }
        }

        #endregion

        /// <summary>
        /// Posts info_btn_dis and sets Disabled on each button. EnableInfoButton reverses both by
        /// posting up and clearing Disabled.
        /// </summary>
        public void DisableInfoButton()
        {
            for (int i = 0; i < ButtonsQuantity; i++)
            {
                var button = _mainButton.FindById<ButtonNode>(string.Format(NamePattern, i));
                button.PostStateMachineEvent("info_btn_dis");
                button.Disabled = true;
            }
        }

        public void EnableInfoButton()
        {
            for (int i = 0; i < ButtonsQuantity; i++)
            {
                var button = _mainButton.FindById<ButtonNode>(string.Format(NamePattern, i));
                button.PostStateMachineEvent("up");
                button.Disabled = false;
            }
        }

        /// <summary>
        /// Each method from here on posts one fixed event to one node, and the strings must match
        /// the state names in the scene's state machines.
        /// </summary>
        public void MainButton_Enabled()
        {
            _mainButton.PostStateMachineEvent("enabled");
        }

        public void MainButton_Disabled()
        {
            _mainButton.PostStateMachineEvent("disabled");
        }

        public void SelectButton_Default()
        {
            _selectButton.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Unlike ChangeButtonState, these post only the selector event and leave the winner texts
        /// and the coin grab untouched.
        /// </summary>
        public void SelectButton_State0()
        {
            _selectButton.PostStateMachineEvent("state_0");
        }

        public void SelectButton_State1()
        {
            _selectButton.PostStateMachineEvent("state_1");
        }

        public void SelectButton_State2()
        {
            _selectButton.PostStateMachineEvent("state_2");
        }

        public void SelectButton_State3()
        {
            _selectButton.PostStateMachineEvent("state_3");
        }

        public void Button_0_Up()
        {
            _button_0.PostStateMachineEvent("up");
        }

        public void Button_0_InfoBtnDis()
        {
            _button_0.PostStateMachineEvent("info_btn_dis");
        }

        public void Button_0winnerTxt_super_Default()
        {
            _button_0winnerTxt_super.PostStateMachineEvent("default");
        }

        public void Button_0winnerTxt_super_Show()
        {
            _button_0winnerTxt_super.PostStateMachineEvent("show");
        }

        public void Button_1_Up()
        {
            _button_1.PostStateMachineEvent("up");
        }

        public void Button_1_InfoBtnDis()
        {
            _button_1.PostStateMachineEvent("info_btn_dis");
        }

        public void Button_2_Up()
        {
            _button_2.PostStateMachineEvent("up");
        }

        public void Button_2_InfoBtnDis()
        {
            _button_2.PostStateMachineEvent("info_btn_dis");
        }

        public void WinnerTxt_mega_Default()
        {
            _winnerTxt_mega.PostStateMachineEvent("default");
        }

        public void WinnerTxt_mega_Show()
        {
            _winnerTxt_mega.PostStateMachineEvent("show");
        }

        public void Button_2winnerTxt_super_Default()
        {
            _button_2winnerTxt_super.PostStateMachineEvent("default");
        }

        public void Button_2winnerTxt_super_Show()
        {
            _button_2winnerTxt_super.PostStateMachineEvent("show");
        }

        public void CoinGrab_Nolink()
        {
            _coinGrab.PostStateMachineEvent("nolink");
        }

        public void CoinGrab_Super()
        {
            _coinGrab.PostStateMachineEvent("super");
        }

        public void CoinGrab_Mega()
        {
            _coinGrab.PostStateMachineEvent("mega");
        }

        public void WinnerTxt_super_Default()
        {
            _winnerTxt_super.PostStateMachineEvent("default");
        }

        public void WinnerTxt_super_Show()
        {
            _winnerTxt_super.PostStateMachineEvent("show");
        }

        public void MegawinnerTxt_mega_Default()
        {
            _megawinnerTxt_mega.PostStateMachineEvent("default");
        }

        public void MegawinnerTxt_mega_Show()
        {
            _megawinnerTxt_mega.PostStateMachineEvent("show");
        }

        public void Sound_Default()
        {
            _sound.PostStateMachineEvent("default");
        }

        public void Sound_Play()
        {
            _sound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Each lookup searches inside a node found on an earlier line, so a child must come after
        /// its parent, for example _button_2 before its prizePoolTxt_1. The same id under different
        /// parents, such as prizePoolTxt_0 under button_0, button_2 and super, lands in separate
        /// fields.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mainButton = _sceneObject.FindById<ControlNode>("mainButton");
            _sound = _sceneObject.FindById<ControlNode>("sound");
            _selectButton = _mainButton.FindById<ControlNode>("selectButton");
            _button_0 = _selectButton.FindById<ButtonNode>("button_0");
            _button_1 = _selectButton.FindById<ButtonNode>("button_1");
            _button_2 = _selectButton.FindById<ButtonNode>("button_2");
            _coinGrab = _selectButton.FindById<ControlNode>("coinGrab");
            _prizePoolTxt_1 = _button_2.FindById<BitmapTextNode>("prizePoolTxt_1");
            _winnerTxt_mega = _button_2.FindById<ControlNode>("winnerTxt_mega");
            _super = _coinGrab.FindById<ContainerNode>("super");
            _mega = _coinGrab.FindById<ContainerNode>("mega");
            _button_0prizePoolTxt_0 = _button_0.FindById<BitmapTextNode>("prizePoolTxt_0");
            _button_2prizePoolTxt_0 = _button_2.FindById<BitmapTextNode>("prizePoolTxt_0");
            _button_0winnerTxt_super = _button_0.FindById<ControlNode>("winnerTxt_super");
            _button_2winnerTxt_super = _button_2.FindById<ControlNode>("winnerTxt_super");
            _prizePoolTxt_0 = _super.FindById<BitmapTextNode>("prizePoolTxt_0");
            _winnerTxt_super = _super.FindById<ControlNode>("winnerTxt_super");
            _megaprizePoolTxt_1 = _mega.FindById<BitmapTextNode>("prizePoolTxt_1");
            _megawinnerTxt_mega = _mega.FindById<ControlNode>("winnerTxt_mega");
            _button_0winnerTxt_supertxt_name = _button_0winnerTxt_super.FindById<TtfTextNode>("txt_name");
            // The button_2 mega name text is read from _winnerTxt_mega, which was itself found
            // under button_2.
            _button_2winnerTxt_megatxt_name = _winnerTxt_mega.FindById<TtfTextNode>("txt_name");
            _button_2winnerTxt_supertxt_name = _button_2winnerTxt_super.FindById<TtfTextNode>("txt_name");
            _winnerTxt_supertxt_name = _winnerTxt_super.FindById<TtfTextNode>("txt_name");
            _winnerTxt_megatxt_name = _megawinnerTxt_mega.FindById<TtfTextNode>("txt_name");
            // The base implementation runs only after every node field has been set.
            base.InitializeComponents();
        }
    }
}
