/*
 * A confirmation popup that shows a balance next to an offer cost and reports whether the user
 * accepts or declines spending it. InitializeComponents looks up the scene nodes by id into the
 * public fields, and the constructor then wires the buttons: "use it" closes with Accepted, "save
 * for" closes with Declined, and the info button raises InfoButtonClicked while the popup stays
 * open. WithData writes both amounts into the text nodes. The remaining public methods post named
 * events to the state machines of the popup, the buttons and the sound nodes.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.SlotoBucks.View
{
    /// <summary>
    /// The ids searched in InitializeComponents must exist in the scene object named here; a
    /// FindById lookup that fails leaves a field that later calls depend on.
    /// </summary>
    [SceneResource("SlotoBucks/Popups/ConfirmationSlotoBucksPayment/sceneConfirmationPopup@.object", ScreenConstructor.Manual, version: SceneVersion.V3)]
    public class ConfirmationDialogView : PopupV3<ConfirmationDialogResult>
    {
        public ControlNode _popup;
        public ButtonNode _btnUseIt;
        public ButtonNode _btnSaveFor;
        public BitmapTextNode _txt_slotoBucksOffer;
        public MultilineBitmapTextNode _txt_question;
        public BitmapTextNode _txt_title;
        public ButtonNode _infoScreenBtn;
        public ScreenAlignmentNode _slotoBucksBalance;
        public ControlNode _sound_show;
        public ControlNode _sound_btn;
        public BitmapTextNode _txt_yesBtn;
        public BitmapTextNode _txt_notBtn;
        public BitmapTextNode _txt_balance;
        
        /// <summary>
        /// Starting with an empty lambda means the invocation in the constructor works even when
        /// nobody has subscribed.
        /// </summary>
        public event Action InfoButtonClicked = () => { };
        
        public ConfirmationDialogView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // These subscriptions use the button fields, so InitializeComponents must already have
            // assigned them when this constructor body runs; a null button would make the +=
            // throw.
            _btnSaveFor.Clicked += () =>
            {
                DoClose(ConfirmationDialogResult.Declined);
            };
            
            _btnUseIt.Clicked += () =>
            {
                DoClose(ConfirmationDialogResult.Accepted);
            };

            _infoScreenBtn.Clicked += () => { InfoButtonClicked(); };
        }

        /// <summary>
        /// Both values are rounded to two decimals before formatting, so 1234.567 becomes 1234.57;
        /// Math.Round uses its default to-even rule at midpoints. The method returns the instance
        /// so it can be chained after construction.
        /// </summary>
        public ConfirmationDialogView WithData(double slotoBucksBalance, double offerCost)
        {
            _txt_balance.ChangeText(Math.Round(slotoBucksBalance, 2).ToCommaSeparatedStringWithFractional());
            _txt_slotoBucksOffer.ChangeText(Math.Round(offerCost, 2).ToCommaSeparatedStringWithFractional());

            return this;
        }
        
        public override void OnShow()
        {
            // The base behaviour runs first, and then the popup's state machine gets the "show"
            // event.
            base.OnShow();
            
            Popup_Show();
        }

        /// <summary>
        /// Each of these helpers posts one fixed event name, which must match a state-machine event
        /// defined in the scene for that node.
        /// </summary>
        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_Static()
        {
            _popup.PostStateMachineEvent("static");
        }

        public void BtnUseIt_Up()
        {
            _btnUseIt.PostStateMachineEvent("up");
        }

        public void BtnSaveFor_Up()
        {
            _btnSaveFor.PostStateMachineEvent("up");
        }
        
        public void InfoScreenBtn_Up()
        {
            _infoScreenBtn.PostStateMachineEvent("up");
        }

        public void Sound_show_Default()
        {
            _sound_show.PostStateMachineEvent("default");
        }

        public void Sound_show_Play()
        {
            _sound_show.PostStateMachineEvent("play");
        }

        public void Sound_btn_Default()
        {
            _sound_btn.PostStateMachineEvent("default");
        }

        public void Sound_btn_Play()
        {
            _sound_btn.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            // The popup is found from the scene root, and every other node is searched for under a
            // parent found earlier, so parents must be looked up first: the label texts sit under
            // their buttons and the balance text sits under the balance alignment node.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _btnUseIt = _popup.FindById<ButtonNode>("btnUseIt");
            _btnSaveFor = _popup.FindById<ButtonNode>("btnSaveFor");
            _txt_slotoBucksOffer = _popup.FindById<BitmapTextNode>("txt_slotoBucksOffer");
            _txt_question = _popup.FindById<MultilineBitmapTextNode>("txt_question");
            _txt_title = _popup.FindById<BitmapTextNode>("txt_title");
            _infoScreenBtn = _popup.FindById<ButtonNode>("infoScreenBtn");
            _slotoBucksBalance = _popup.FindById<ScreenAlignmentNode>("slotoBucksBalance");
            _sound_show = _popup.FindById<ControlNode>("sound_show");
            _sound_btn = _popup.FindById<ControlNode>("sound_btn");
            _txt_yesBtn = _btnUseIt.FindById<BitmapTextNode>("txt_yesBtn");
            _txt_notBtn = _btnSaveFor.FindById<BitmapTextNode>("txt_notBtn");
            _txt_balance = _slotoBucksBalance.FindById<BitmapTextNode>("txt_balance");

            // The base call comes last, after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
