/*
 * A scene-backed widget for one bank item. It finds its child nodes by id, sets the coin text and
 * swaps the description text. It drives the door, lock and sound nodes by posting named state
 * machine events. A touch on the container counts as a click only when it started there and was
 * not cancelled; the click then raises ShowInfoClicked. Description wording is copied from one of
 * three template text nodes in the scene, not written in code.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.Ext.Utils;
using SF.Common.UI;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Dashes.Bank.View.Scroll
{
    [SceneResource("Dashes/BonusBank/sceneBonusBank.object", ScreenConstructor.ByFactory,
        SceneVersion.Version3)]
    public class DashesBankScrollItemView : DashesViewBase, IDashesBankScrollItemView
    {
        /// <summary>
        /// True while a touch that began on the container has been neither cancelled nor released.
        /// It lets a later up event be judged as a click.
        /// </summary>
        private bool _isClicked;

        public WidgetNode _containerBonusBankObject;
        public ControlNode _bonusBankItem;
        public ControlNode _lockStatus;
        public ControlNode _openingSafeSound;
        public BitmapTextNode _prizeSafeBankTxt;
        public ContainerNode _texts;
        public MultilineBitmapTextNode _descriptionTxt;
        public MultilineBitmapTextNode _descriptionTxtPurchaseDashMax;
        public MultilineBitmapTextNode _descriptionTxtReachMilestone;
        public MultilineBitmapTextNode _descriptionTxtEarnDashPoint;

        public event System.Action ShowInfoClicked = () => { };

        public DashesBankScrollItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(
            rootNode, contentManager)
        {
            // Needs _containerBonusBankObject to be assigned before this body runs;
            // InitializeComponents is where that node is looked up.
            _containerBonusBankObject.TouchEvent += (w, e) =>
            {
                ProcessClickOnlyIfTouchStartedHere(e, w, ShowInfoClicked);
            };
        }

        public void SetCoins(string coinsString)
        {
            _prizeSafeBankTxt.TextRenderer.Text = coinsString;
        }

        public void SetDescriptionReachMilestone()
        {
            // Copies the visible text of the reach-milestone template node into the one
            // description node that is shown.
            _descriptionTxt.TextRenderer.Text = DescriptionTxtReachMilestoneText;
        }

        public void Opened()
        {
            BonusBankItem_Opened();
        }

        public void Closed()
        {
            BonusBankItem_Closed();
        }

        public void HideLock()
        {
            LockStatus_CollectLockStatus();
        }

        public void ShowLock()
        {
            LockStatus_AnimatedLockStatus();
        }

        public void ShowUnlockAnimation()
        {
            LockStatus_AfterPurchaseLockStatus();
        }

        /// <summary>
        /// Uses the async post so the caller can await the opening transition.
        /// BonusBankItem_Opening posts the same event without giving anything to await.
        /// </summary>
        public Task OpenWithAnimation()
        {
            return _bonusBankItem.PostStateMachineEventAsync("opening", default);
        }

        public void SetDescriptionEarnPoints()
        {
            _descriptionTxt.TextRenderer.Text = DescriptionTxtEarnDashPointText;
        }

        public void SetDescriptionPurchaseRequired()
        {
            _descriptionTxt.TextRenderer.Text = DescriptionTxtPurchaseDashMaxText;
        }

        public AbstractNode Node => this;

        /// <summary>
        /// Turns raw touch events into one click. A TouchEvent arms the flag, a CancelTouchEvent
        /// disarms it, and an UpEvent fires the handler only while armed, then disarms it. Example:
        /// down then up gives one click; down, cancel, up gives none; an up with no prior down on
        /// this node gives none.
        /// </summary>
        private void ProcessClickOnlyIfTouchStartedHere(AbstractTouchEvent e, WidgetNode node,
            System.Action clickHandler)
        {
            if (e is TouchEvent)
            {
                _isClicked = true;
            }
            else if (e is CancelTouchEvent)
            {
                _isClicked = false;
            }
            else if (e is UpEvent && _isClicked)
            {
                // Cleared before the handler runs, so a repeated up event cannot fire a second
                // click for the same press.
                _isClicked = false;
                clickHandler();
            }

            // Accepted for every event type, including the ones that leave the flag unchanged.
            e.Accept();
        }

        public void BonusBankItem_Closed()
        {
            _bonusBankItem.PostStateMachineEvent("closed");
        }

        public void BonusBankItem_Opened()
        {
            _bonusBankItem.PostStateMachineEvent("opened");
        }

        public void BonusBankItem_Opening()
        {
            _bonusBankItem.PostStateMachineEvent("opening");
        }

        public void LockStatus_StaticLockStatus()
        {
            _lockStatus.PostStateMachineEvent("staticLockStatus");
        }

        public void LockStatus_AnimatedLockStatus()
        {
            _lockStatus.PostStateMachineEvent("animatedLockStatus");
        }

        public void LockStatus_AfterPurchaseLockStatus()
        {
            _lockStatus.PostStateMachineEvent("afterPurchaseLockStatus");
        }

        public void LockStatus_CollectLockStatus()
        {
            _lockStatus.PostStateMachineEvent("collectLockStatus");
        }

        public void OpeningSafeSound_Off()
        {
            _openingSafeSound.PostStateMachineEvent("off");
        }

        public void OpeningSafeSound_Play()
        {
            _openingSafeSound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Lookup order matters: each node is searched under a parent found earlier. First the
        /// container, then its children, then the texts under _bonusBankItem, then the templates
        /// under _texts. The base call comes last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _containerBonusBankObject = _sceneObject.FindById<WidgetNode>("containerBonusBankObject");
            _bonusBankItem = _containerBonusBankObject.FindById<ControlNode>("bonusBankItem");
            _lockStatus = _containerBonusBankObject.FindById<ControlNode>("lockStatus");
            _openingSafeSound = _containerBonusBankObject.FindById<ControlNode>("openingSafeSound");
            _prizeSafeBankTxt = _bonusBankItem.FindById<BitmapTextNode>("prizeSafeBankTxt");
            _texts = _bonusBankItem.FindById<ContainerNode>("texts");
            _descriptionTxt = _bonusBankItem.FindById<MultilineBitmapTextNode>("descriptionTxt");
            _descriptionTxtPurchaseDashMax = _texts.FindById<MultilineBitmapTextNode>("descriptionTxtPurchaseDashMax");
            _descriptionTxtReachMilestone = _texts.FindById<MultilineBitmapTextNode>("descriptionTxtReachMilestone");
            _descriptionTxtEarnDashPoint = _texts.FindById<MultilineBitmapTextNode>("descriptionTxtEarnDashPoint");

            base.InitializeComponents();
        }

        /// <summary>
        /// Read at each access, so a description set later picks up the template's current visual
        /// text.
        /// </summary>
        public string DescriptionTxtPurchaseDashMaxText =>
            TextHelpers.GetVisualText(_descriptionTxtPurchaseDashMax);

        public string DescriptionTxtReachMilestoneText =>
            TextHelpers.GetVisualText(_descriptionTxtReachMilestone);

        public string DescriptionTxtEarnDashPointText =>
            TextHelpers.GetVisualText(_descriptionTxtEarnDashPoint);
    }
}
