/*
 * Drives the popup shown for a communal jackpot win. SetJackpotType switches the center, name,
 * color and coins nodes to the minor, major or grand state and unhides the matching "you win"
 * text. OnShow plays the container's show animation and counts the amount text up from zero to the
 * value given to SetRewardAmount. A collect click raises OnCollectClicked with the checkbox state,
 * and ClosePopup ends the popup with a success result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    /// <summary>
    /// Ties the class to its scene file, whose node ids must match the ids that
    /// InitializeComponents looks up.
    /// </summary>
    [SceneResource("Saga/Popups/JackpotWin/sceneJackpotWin@.object")]
    public class SagaJackpotWinJackpotPopup : SagaJackpotPopupBase, ISagaJackpotWinJackpotPopup
    {
        /// <summary>
        /// This class never adds entries to either dictionary; both start empty, and callers fill
        /// them through these properties.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        /// <summary>
        /// The empty default delegate lets OnCollectButtonClicked invoke the event safely when
        /// there are no subscribers.
        /// </summary>
        public event Action<bool> OnCollectClicked = delegate { };
        /// <summary>
        /// The length of the count-up in milliseconds, passed as the first argument to the
        /// animator's Interpolation.
        /// </summary>
        private const float AmountAnimationDurationMs = 1500f;
        /// <summary>
        /// Built on FramePulse in the constructor and released in Dispose.
        /// </summary>
        private readonly Animator _animator;
        private double _rewardAmount;
        /// <summary>
        /// Holds only Minor, Major and Grand, so SetJackpotType supports no other wedge type.
        /// </summary>
        private Dictionary<CommunalJackpotWedgeType, Action> _wedgeActions;

        /// <summary>
        /// These public fields are set by id lookups in InitializeComponents, not in the
        /// constructor.
        /// </summary>
        public ControlNode _containerAnimation;
        public ControlNode _colorJackpot;
        public ControlNode _coinsJackpot;
        public ControlNode _nameJackpot;
        public ControlNode _centerJackpot;
        public BitmapTextNode _amountTxt;
        public RenderTargetNode _confetyRT;
        public ContainerNode _texts;
        public BitmapTextNode _txtYouWin;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnCollect;
        public SF.Common.UI.ModelView.CheckBoxNode _checkBox;
        public BitmapTextNode _txtCheckBox;
        public BitmapTextNode _txtMinor;
        public BitmapTextNode _txtMajor;
        public BitmapTextNode _txtGrand;
        public ControlNode _confetyAnim;
        public BitmapTextNode _terrificYouWin;
        public BitmapTextNode _outstadingYouWin;
        public BitmapTextNode _unbelievableYouWin;
        public BitmapTextNode _txtCollect;


        public SagaJackpotWinJackpotPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            InitActions();
            // The body reads _btnCollect, so the node must already be resolved when the base
            // constructor returns.
            _btnCollect.Clicked += OnCollectButtonClicked;
            _animator = new Animator(FramePulse);
        }

        private void OnCollectButtonClicked()
        {
            // Sends the checkbox state as it is at the moment of the click, so subscribers get the
            // player's latest choice.
            OnCollectClicked.Invoke(_checkBox.Checked);
        }

        private void InitActions()
        {
            _wedgeActions = new Dictionary<CommunalJackpotWedgeType, Action>
            {
                {CommunalJackpotWedgeType.Minor, SetMinorState},
                {CommunalJackpotWedgeType.Major, SetMajorState},
                {CommunalJackpotWedgeType.Grand, SetGrandState}
            };
        }

        private void SetGrandState()
        {
            CenterJackpot_Grand();
            NameJackpot_Grand();
            ColorJackpot_Grand();
            CoinsJackpot_Grand();
            // Only this text is unhidden; the other two "you win" texts are left as they are.
            _unbelievableYouWin.Hidden = false;
        }

        private void SetMajorState()
        {
            CenterJackpot_Major();
            NameJackpot_Major();
            ColorJackpot_Major();
            CoinsJackpot_Major();
            _outstadingYouWin.Hidden = false;
        }

        private void SetMinorState()
        {
            CenterJackpot_Minor();
            NameJackpot_Minor();
            ColorJackpot_Minor();
            CoinsJackpot_Minor();
            _terrificYouWin.Hidden = false;
        }

        public override void OnShow()
        {
            base.OnShow();
            ContainerAnimation_Show();
            // The count-up reads _rewardAmount when it starts, so SetRewardAmount must be called
            // before the popup is shown. Otherwise it animates from 0 to 0.
            StartCoinsCountingAnimation();
        }

        public void SetRewardAmount(double amount)
        {
            _rewardAmount = amount;
        }

        public void SetJackpotType(CommunalJackpotWedgeType jackpotType)
        {
            // The dictionary indexer throws KeyNotFoundException for any wedge type other than
            // Minor, Major or Grand.
            _wedgeActions[jackpotType]();
        }

        private void StartCoinsCountingAnimation()
        {
            // Animates from 0 to the reward over 1500 ms and sends each value to SetCoinsAmount.
            // With linear interpolation, a reward of 2500 reaches about 1250 at 750 ms.
            _animator.Interpolation(AmountAnimationDurationMs, 0, _rewardAmount,
                SetCoinsAmount, MathHelper.LinearInterpolation);
        }

        private void SetCoinsAmount(double amount)
        {
            // Called on every animation step, so the text shows intermediate values, not only the
            // final amount.
            _amountTxt.TextRenderer.Text = amount.ToCommaSeparatedString();
        }
        
        public void ClosePopup()
        {
            // Always closes with Success; the collect event does not call this by itself.
            DoClose(SagaJackpotViewResult.Success);
        }
        
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on explicit disposal: it stops the animator and detaches
            // the click handler, so the button no longer holds a reference to this popup.
            if (disposing)
            {
                _animator.Dispose();
                _btnCollect.Clicked -= OnCollectButtonClicked;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper below posts one named event to a node's state machine. The strings must
        /// match the events defined for that node in the scene file, or the call has no visible
        /// effect.
        /// </summary>
        public void ContainerAnimation_Default() => _containerAnimation.PostStateMachineEvent("default");

        public void ContainerAnimation_Show() => _containerAnimation.PostStateMachineEvent("show");

        public void ContainerAnimation_Idle() => _containerAnimation.PostStateMachineEvent("idle");

        public void ContainerAnimation_Hide() => _containerAnimation.PostStateMachineEvent("hide");

        public void ColorJackpot_Minor() => _colorJackpot.PostStateMachineEvent("minor");

        public void ColorJackpot_Major() => _colorJackpot.PostStateMachineEvent("major");

        public void ColorJackpot_Grand() => _colorJackpot.PostStateMachineEvent("grand");

        public void CoinsJackpot_Minor() => _coinsJackpot.PostStateMachineEvent("minor");

        public void CoinsJackpot_Major() => _coinsJackpot.PostStateMachineEvent("major");

        public void CoinsJackpot_Grand() => _coinsJackpot.PostStateMachineEvent("grand");

        public void NameJackpot_Minor() => _nameJackpot.PostStateMachineEvent("minor");

        public void NameJackpot_Major() => _nameJackpot.PostStateMachineEvent("major");

        public void NameJackpot_Grand() => _nameJackpot.PostStateMachineEvent("grand");

        public void CenterJackpot_Minor() => _centerJackpot.PostStateMachineEvent("minor");

        public void CenterJackpot_Major() => _centerJackpot.PostStateMachineEvent("major");

        public void CenterJackpot_Grand() => _centerJackpot.PostStateMachineEvent("grand");

        public void ConfetyAnim_HideConfety() => _confetyAnim.PostStateMachineEvent("hideConfety");

        public void ConfetyAnim_ShowConfety() => _confetyAnim.PostStateMachineEvent("showConfety");

        public void BtnCollect_Up() => _btnCollect.PostStateMachineEvent("up");

        public void CheckBox_Up() => _checkBox.PostStateMachineEvent("up");

        protected override void InitializeComponents()
        {

            // The lookups are nested. Most nodes are searched under containerAnimation, the tier
            // texts under centerJackpot, confetyAnim under confetyRT, the win texts under texts
            // and txtCollect under btnCollect. Each parent must be found before its children, so
            // this order matters.
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _colorJackpot = _containerAnimation.FindById<ControlNode>("colorJackpot");
            _coinsJackpot = _containerAnimation.FindById<ControlNode>("coinsJackpot");
            _nameJackpot = _containerAnimation.FindById<ControlNode>("nameJackpot");
            _centerJackpot = _containerAnimation.FindById<ControlNode>("centerJackpot");
            _amountTxt = _containerAnimation.FindById<BitmapTextNode>("amountTxt");
            _confetyRT = _containerAnimation.FindById<RenderTargetNode>("confetyRT");
            _texts = _containerAnimation.FindById<ContainerNode>("texts");
            _txtYouWin = _containerAnimation.FindById<BitmapTextNode>("txtYouWin");
            _btnCollect = _containerAnimation.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnCollect");
            _checkBox = _containerAnimation.FindById<SF.Common.UI.ModelView.CheckBoxNode>("CheckBox");
            _txtCheckBox = _containerAnimation.FindById<BitmapTextNode>("txtCheckBox");
            _txtMinor = _centerJackpot.FindById<BitmapTextNode>("txtMinor");
            _txtMajor = _centerJackpot.FindById<BitmapTextNode>("txtMajor");
            _txtGrand = _centerJackpot.FindById<BitmapTextNode>("txtGrand");
            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
            _terrificYouWin = _texts.FindById<BitmapTextNode>("terrificYouWin");
            _outstadingYouWin = _texts.FindById<BitmapTextNode>("outstadingYouWin");
            _unbelievableYouWin = _texts.FindById<BitmapTextNode>("unbelievableYouWin");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");

            // The base is called only after every field is set, so any base logic that runs here
            // can already use them.
            base.InitializeComponents();
        }
        /// <summary>
        /// Returns the text as the node currently displays it.
        /// </summary>
        public string TerrificYouWinText => _terrificYouWin.GetVisualText();

        public string OutstadingYouWinText => _outstadingYouWin.GetVisualText();

        public string UnbelievableYouWinText => _unbelievableYouWin.GetVisualText();
    }
}
