/*
 * Shows the trophy machine's winning-screen popup. It resolves its nodes, stacks item views into a
 * linear layout group and enables or disables the OK button through its state machine. On
 * initialize it posts "active" to the info popup, hooks the OK click and starts the
 * "WinExperience" sound under a new cancellation source. Disposing cancels that source and
 * detaches the popup from its parent. Both an OK click and the back button raise OkButtonClicked.
 * The click handler is unhooked on deinitialize.
 */
using System;
using System.Threading;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.TrophyMachine.WinningScreen.View
{
    [SceneResource("TrophyMachine/EndPopUp/sceneWinningScreenPopup.object", ScreenConstructor.NoController)]
    public class TrophyMachineWinningScreenView : PopupV3<Monosyne.Unit>, ITrophyMachineWinningScreenView
    {
        public ControlNode _infoPopUp;

        public ControlNode _winExperience;

        public BitmapTextNode _yourwinTxt;

        public ButtonNode _okBtn;

        public ContainerNode _panelStates;

        public BitmapTextNode _awesome;

        public LinearLayoutGroupNode _bigPanelPlaceholder;

        /// <summary>
        /// Set to true by AddItem and never reset here.
        /// </summary>
        private bool _hasBigItems;

        private bool _hasSmallItems;

        private WinningScreenAnimationView _animationView;

        /// <summary>
        /// Null until OnInitialize creates it. The null-conditional cancel in Dispose covers
        /// disposal before initialization. Cancelling stops the sound animation started in
        /// OnInitialize.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        /// <summary>
        /// No-op default, so raising it needs no null check.
        /// </summary>
        public event Action OkButtonClicked = () => { };

        public TrophyMachineWinningScreenView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _animationView = new WinningScreenAnimationView(_sceneObject);
        }

        public void AddItem(TrophyMachineWinningScreenItemView item)
        {
            // The layout group places each added item after those already added. Every call also
            // marks the popup as having big items.
            _bigPanelPlaceholder.AddLayoutElementAsChild(item);
            _hasBigItems = true;
        }

        /// <summary>
        /// true posts "up" to the button's state machine and false posts "dis".
        /// </summary>
        public void SetOkButtonActive(bool active)
        {
            if (active)
            {
                OkBtn_Up();
            }
            else
            {
                OkBtn_Dis();
            }
        }

        protected override void OnInitialize()
        {
            SelectState();
            _okBtn.Clicked += OkBtnOnClicked;
            _tokenSource = new CancellationTokenSource();
            // The task from PlayAnimation is not awaited. The sound plays in the background, and
            // only _tokenSource can stop it.
            IAnimationBuilder builder = _animationView.CreateParallelAnimationBuilder();
            builder.Sound.PlaySound("WinExperience");
            _animationView.PlayAnimation(builder.Build(), _tokenSource.Token);
            base.OnInitialize();
        }

        protected override void OnDeinitialize()
        {
            // Removes the handler attached in OnInitialize, so a later re-initialize does not
            // attach it twice.
            _okBtn.Clicked -= OkBtnOnClicked;
            base.OnDeinitialize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tokenSource?.Cancel();
                // Removes the popup from its parent node before base disposal runs.
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }
        

        protected override void OnBackButton()
        {
            // The back button has exactly the effect of pressing OK.
            OkBtnOnClicked();
        }

        private void OkBtnOnClicked()
        {
            OkButtonClicked();
        }

        private void SelectState()
        {
            // Every initialization posts "active" to the info popup.
            InfoPopUp_Active();
        }

         public void InfoPopUp_Default()        {            _infoPopUp.PostStateMachineEvent("default");        }         public void InfoPopUp_Active()        {            _infoPopUp.PostStateMachineEvent("active");        }

         public void OkBtn_Up()        {            _okBtn.PostStateMachineEvent("up");        }         public void OkBtn_Dis()        {            _okBtn.PostStateMachineEvent("dis");        }

        protected override void InitializeComponents()
        {
            // _yourwinTxt, _okBtn and _panelStates are found under _infoPopUp, and later lookups
            // use nodes found here, so the order of these lines matters.
            _infoPopUp = _sceneObject.FindById<ControlNode>("infoPopUp");
            _winExperience = _sceneObject.FindById<ControlNode>("WinExperience");
            _yourwinTxt = _infoPopUp.FindById<BitmapTextNode>("yourwinTxt");
            _okBtn = _infoPopUp.FindById<ButtonNode>("okBtn");
            _panelStates = _infoPopUp.FindById<ContainerNode>("panelStates");
            _awesome = _okBtn.FindById<BitmapTextNode>("awesome");
            _bigPanelPlaceholder = _panelStates.FindById<LinearLayoutGroupNode>("bigPanelPlaceholder");
            base.InitializeComponents();
        }
    }
}
