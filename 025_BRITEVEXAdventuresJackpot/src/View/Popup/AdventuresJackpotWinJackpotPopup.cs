/*
 * Shows a jackpot-win popup whose caller picks a tier and a reward before showing it.
 * SetJackpotType looks the tier up in _wedgeActions, which posts matching state-machine events to
 * four scene nodes and sets the header and button texts. SetRewardAmount stores the prize, and
 * OnShow later counts it up from zero through the Animator. Pressing collect raises
 * OnCollectClicked with the checkbox state. Node fields are filled by InitializeComponents, and
 * the constructor already needs _btnCollect to be set when it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.AdventuresJackpot.View.Interface;
using BRITEVEX.AdventuresJackpot.View.InternalTypes.Wedge;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TextResources;
using BRITEVEX.UI.Enum;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.AdventuresJackpot.View.Popup
{
    [SceneResource(
        "Adventures/Popups/JackpotWin/sceneJackpotWin@.object",
        ScreenConstructor.StretchHorizNoConstrain)]
    public class AdventuresJackpotWinJackpotPopup :
        PopupV3<Monosyne.Unit>,
        IAdventuresJackpotWinJackpotPopup
    {
        #region const

        /// <summary>
        /// Length of the count-up passed to Animator.Interpolation.
        /// </summary>
        private const float AmountAnimationDurationMs = 1500;

        #endregion

        #region private

        private readonly Animator _animator;

        private readonly ITranslator _translator;

        /// <summary>
        /// Read only when OnShow starts the count, so SetRewardAmount must come before showing. If
        /// it is never set, the count runs from 0 to 0.
        /// </summary>
        private double _rewardAmount;

        /// <summary>
        /// Maps each tier to the method that puts every tier-dependent node into that tier's state.
        /// Only Minor, Major and Grand have entries.
        /// </summary>
        private Dictionary<CommunalJackpotWedgeType, Action> _wedgeActions;

        /// <summary>
        /// The property returns this same instance, so callers register handlers by adding entries
        /// to it directly.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        #endregion

        #region nodes

        public ControlNode _containerAnimation;
        public ControlNode _colorJackpot;
        public ControlNode _coinsJackpot;
        public ControlNode _nameJackpot;
        public ControlNode _centerJackpot;
        public BitmapTextNode _amountTxt;
        public RenderTargetNode _confetyRT;
        public BitmapTextNode _txtYouWin;
        public ButtonNode _btnCollect;
        public CheckBoxNode _checkBox;
        public MultilineBitmapTextNode _txtCheckBox;
        public BitmapTextNode _txtMinor;
        public ControlNode _confetyAnim;
        public IReadOnlyCollection<BitmapTextNode> _btnCollecttxtCollect;

        #endregion

        #region public

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }

        /// <summary>
        /// Both events start with an empty handler, so they can be invoked without a null check
        /// even when nobody has subscribed.
        /// </summary>
        public event Action Disposing = () => { };

        public event Action<bool> OnCollectClicked = c => { };

        #endregion

        public AdventuresJackpotWinJackpotPopup(ContainerNode node, IHierarchicContentManager contentManager, ITranslator translator)
            : base(node, contentManager)
        {
            _translator = translator;

            // Builds the tier map before any SetJackpotType call can index it.
            InitActions();

            // Requires _btnCollect to be found already. This is unsubscribed in Dispose.
            _btnCollect.Clicked += OnCollectButtonClicked;
            // Drives the count-up animation and is disposed together with the popup.
            _animator = new Animator(FramePulse);
        }

        private void OnCollectButtonClicked()
        {
            // Reads the checkbox at the moment of the click, so toggling it before pressing
            // collect is reflected.
            OnCollectClicked.Invoke(_checkBox.Checked);
        }

        private void InitActions()
        {
            _wedgeActions = new Dictionary<CommunalJackpotWedgeType, Action>
            {
                { CommunalJackpotWedgeType.Minor, SetMinorState },
                { CommunalJackpotWedgeType.Major, SetMajorState },
                { CommunalJackpotWedgeType.Grand, SetGrandState }
            };
        }

        /// <summary>
        /// Each tier method posts the same tier event to the center, name, color and coins nodes,
        /// then sets the translated header for that tier.
        /// </summary>
        private void SetGrandState()
        {
            CenterJackpot_Grand();
            NameJackpot_Grand();
            ColorJackpot_Grand();
            CoinsJackpot_Grand();
            _txtYouWin.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_WinJackpotPopup_GrandJackpotHeaderField);
        }

        private void SetMajorState()
        {
            CenterJackpot_Major();
            NameJackpot_Major();
            ColorJackpot_Major();
            CoinsJackpot_Major();
            _txtYouWin.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_WinJackpotPopup_MajorJackpotHeaderField);
        }

        private void SetMinorState()
        {
            CenterJackpot_Minor();
            NameJackpot_Minor();
            ColorJackpot_Minor();
            CoinsJackpot_Minor();
            _txtYouWin.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_WinJackpotPopup_MinorJackpotHeaderField);
        }

        public override void OnShow()
        {
            base.OnShow();
            // Starts the show animation and the coin count in the same call, so the number counts
            // while the container animates in.
            ContainerAnimation_Show();
            HandleCloseButton(_btnCollect);
            StartCoinsCountingAnimation();
        }

        public void SetRewardAmount(double amount)
        {
            _rewardAmount = amount;
        }

        public void SetJackpotType(CommunalJackpotWedgeType jackpotType)
        {
            // Updates every txtCollect text found under the button, not just the first.
            TextHelpers.ChangeText(_btnCollecttxtCollect, _translator.GetString(AppResources.AdventuresJackpot_PrizeWinPopup_CollectAndQuestField));
            _txtCheckBox.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_WinJackpotPopup_SharingTextField);

            // A tier missing from the map makes the dictionary indexer throw KeyNotFoundException.
            _wedgeActions[jackpotType]();
        }

        private void StartCoinsCountingAnimation()
        {
            // Interpolates linearly from 0 to _rewardAmount and feeds each intermediate value to
            // SetCoinsAmount. For a reward of 2500, the text shows about 1250 at 750 ms and 2500
            // at the end.
            _animator.Interpolation(AmountAnimationDurationMs, 0, _rewardAmount, SetCoinsAmount, MathHelper.LinearInterpolation);
        }

        private void SetCoinsAmount(double amount)
        {
            // Overwrites the text on every animation step, so the label always shows the latest
            // interpolated value.
            _amountTxt.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on explicit disposal. It stops the animator and then
            // notifies Disposing subscribers.
            if (disposing)
            {
                _animator.Dispose();
                Disposing();
            }

            // Runs on both disposal paths so the button no longer calls into this popup.
            _btnCollect.Clicked -= OnCollectButtonClicked;
            
            base.Dispose(disposing);
        }

        #region methods_start_with_prefixes

        /// <summary>
        /// Each helper below posts one named event to a node's state machine. The tier helpers are
        /// combined in SetMinorState, SetMajorState and SetGrandState.
        /// </summary>
        public void ContainerAnimation_Default()
        {
            _containerAnimation.PostStateMachineEvent("default");
        }

        public  void ContainerAnimation_Show()
        {
            _containerAnimation.PostStateMachineEvent("show");
        }

        public  void ContainerAnimation_Idle()
        {
            _containerAnimation.PostStateMachineEvent("idle");
        }

        public  void ContainerAnimation_Hide()
        {
            _containerAnimation.PostStateMachineEvent("hide");
        }

        public  void ColorJackpot_Minor()
        {
            _colorJackpot.PostStateMachineEvent("minor");
        }

        public  void ColorJackpot_Major()
        {
            _colorJackpot.PostStateMachineEvent("major");
        }

        public  void ColorJackpot_Grand()
        {
            _colorJackpot.PostStateMachineEvent("grand");
        }

        public  void CoinsJackpot_Minor()
        {
            _coinsJackpot.PostStateMachineEvent("minor");
        }

        public  void CoinsJackpot_Major()
        {
            _coinsJackpot.PostStateMachineEvent("major");
        }

        public  void CoinsJackpot_Grand()
        {
            _coinsJackpot.PostStateMachineEvent("grand");
        }

        public  void NameJackpot_Minor()
        {
            _nameJackpot.PostStateMachineEvent("minor");
        }

        public  void NameJackpot_Major()
        {
            _nameJackpot.PostStateMachineEvent("major");
        }

        public  void NameJackpot_Grand()
        {
            _nameJackpot.PostStateMachineEvent("grand");
        }

        public  void CenterJackpot_Minor()
        {
            _centerJackpot.PostStateMachineEvent("minor");
        }

        public  void CenterJackpot_Major()
        {
            _centerJackpot.PostStateMachineEvent("major");
        }

        public  void CenterJackpot_Grand()
        {
            _centerJackpot.PostStateMachineEvent("grand");
        }

        /// <summary>
        /// Confetti is toggled through confetyAnim, which is looked up inside the confetyRT render
        /// target.
        /// </summary>
        public  void ConfetyAnim_HideConfety()
        {
            _confetyAnim.PostStateMachineEvent("hideConfety");
        }

        public  void ConfetyAnim_ShowConfety()
        {
            _confetyAnim.PostStateMachineEvent("showConfety");
        }

        public  void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        public  void CheckBox_Up()
        {
            _checkBox.PostStateMachineEvent("up");
        }

        #endregion


        protected override void InitializeComponents()
        {
            // Only containerAnimation is found from the scene root, and the rest are searched
            // beneath it. Parents must be resolved before their children: _txtMinor depends on
            // _centerJackpot, and _confetyAnim depends on _confetyRT.
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _colorJackpot = _containerAnimation.FindById<ControlNode>("colorJackpot");
            _coinsJackpot = _containerAnimation.FindById<ControlNode>("coinsJackpot");
            _nameJackpot = _containerAnimation.FindById<ControlNode>("nameJackpot");
            _centerJackpot = _containerAnimation.FindById<ControlNode>("centerJackpot");
            _amountTxt = _containerAnimation.FindById<BitmapTextNode>("amountTxt");
            _confetyRT = _containerAnimation.FindById<RenderTargetNode>("confetyRT");
            _txtYouWin = _containerAnimation.FindById<BitmapTextNode>("txtYouWin");
            _btnCollect = _containerAnimation.FindById<ButtonNode>("btnCollect");
            _checkBox = _containerAnimation.FindById<CheckBoxNode>("CheckBox");
            _txtCheckBox = _containerAnimation.FindById<MultilineBitmapTextNode>("txtCheckBox");
            _txtMinor = _centerJackpot.FindById<BitmapTextNode>("txtMinor");
            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
            // FindAllById collects every txtCollect under the button into one collection, which
            // SetJackpotType later relabels as a group.
            _btnCollecttxtCollect = _btnCollect.FindAllById<BitmapTextNode>("txtCollect");
            // Runs after all lookups, so base initialization sees the fields already set.
            base.InitializeComponents();
        }
    }
}
