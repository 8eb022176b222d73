/*
 * Drives one milestone's visuals by posting named events to the state machines of nodes in its
 * scene. SetViewData stores the data and passes it to an inner
 * LevelRushRallyArenaMilestoneViewContent placed in MilestoneItemHolder. It then uses the same
 * data to create or remove the Ballinko pointer icon and to pick the podium variant and labels.
 * The trigger and popup methods read the stored ViewData, so SetViewData has to run before them.
 * Each higher-level state call combines an event on milestonePH with an event on the inner content
 * and, when the icon exists, a call on the icon.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.View.Common;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.Arena
{
    [SceneResource("LevelRushRally/MilestonesContainer/sceneLRRallyItemContainer.object")]
    public class LevelRushRallyArenaMilestoneView : UIControlV3, ILevelRushRallyArenaMilestoneView
    {
        #region Readonly Fields

        private readonly LevelRushRallyArenaMilestoneViewContent _itemView;
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// Not readonly because UpdateBallinkoIndicationState creates it on demand and resets it to
        /// null, so every use elsewhere goes through a null-conditional call.
        /// </summary>
        private LevelRushRallyBallinkoIndicationView _ballinkoIcon;

        #endregion

        #region Instance Variables
        public ControlNode _milestonePH;
        public ContainerNode _milestoneItemHolder;
        public ButtonNode _milestoneIconBtn;
        public ControlNode _podiumState;
        public ContainerNode _balinkoItemHolder;
        public ControlNode _nextNumberPodium;
        public BitmapTextNode _numberPodium;
        public BitmapTextNode _txtNumberPodiumNext;
        #endregion


        #region Instance Constructor/Destructor

        public LevelRushRallyArenaMilestoneView(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            IUIFactory uiFactory)
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
            _itemView = _uiFactory.Create<LevelRushRallyArenaMilestoneViewContent>();

            // _milestoneItemHolder comes from InitializeComponents and must already be set when
            // the constructor body runs.
            _milestoneItemHolder.AddChild(_itemView);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching happens only on explicit disposal, before the base class releases its
                // resources.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Instance Properties
        public LevelRushRallyArenaMilestoneViewData ViewData { get; private set; }

        public Vector2D Position
        {
            // The getter reports the world-space position, so the setter also takes a world
            // position and converts it into the parent's local space, which means setting it needs
            // a Parent.
            get => TransformModel.WorldTransform.Position;
            set => TransformModel.Position = Parent.CalculateWorldToLocal(value);
        }
        #endregion

        #region Instance Methods

        public void SetViewData(LevelRushRallyArenaMilestoneViewData data) {
            // Stored before the two update calls because they read ViewData rather than the data
            // argument.
            ViewData = data;
            _itemView.SetViewData(data);
            UpdateBallinkoIndicationState();
            UpdatePodiumState();
            
           
        }


        public void TriggerLanding()
        {
            MilestonePH_EnabledLastLanding();
        }

        public void TriggerAppearing()
        {
            MilestonePH_EnabledAppear();
            
            // With ShowMaxCoinsPrize set, the content plays its appear state; otherwise it
            // switches to the variant without text.
            if (ViewData.ShowMaxCoinsPrize)
            {
                _itemView.MilestoneState_Appear();
            }
            else
            {
                _itemView.MilestoneState_WithoutText();
            }
        }

        public void AnimateEnabledState()
        {
            // Chooses between the enabledStatic and enabledDisabled events on milestonePH from the
            // stored Enabled flag.
            if (ViewData.Enabled)
            {
                MilestonePH_EnabledStatic();
            }
            else
            {
                MilestonePH_EnabledDisabled();
            }
        }


        public void AnimateDisableState()
        {
            MilestonePH_DisabledHide();
        }

        #region pogo methods


        /// <summary>
        /// The icon is created only when the pointer is first needed. On hide, it is detached,
        /// disposed and the reference is dropped.
        /// </summary>
        void UpdateBallinkoIndicationState() {
            // Creates the icon only when the pointer is wanted and none exists yet. A repeat call
            // with the pointer still wanted finds the icon and falls through both checks, doing
            // nothing.
            if (ViewData.ShowBallinkoPointer && (_ballinkoIcon == null))
            {
                _ballinkoIcon = _uiFactory.Create<LevelRushRallyBallinkoIndicationView>(false);
                _balinkoItemHolder.AddChild(_ballinkoIcon);
                return;
            }

            if (!ViewData.ShowBallinkoPointer && (_ballinkoIcon != null))
            {
                // Removed without disposal so that the Dispose on the next line is the single
                // place the icon is released.
                _balinkoItemHolder.RemoveChild(_ballinkoIcon, ComponentRemoveMode.DoNotDispose);
                _ballinkoIcon.Dispose();
                _ballinkoIcon = null;
                return;
            }
        }

        void UpdatePodiumState() {
            
            // The pointer flag selects the lit or unlit variant and PodiumType.Last selects the
            // last or regular one. For example, a shown pointer on the last podium posts
            // lastWitLight, while no pointer on a regular podium posts regularWithoutLight.
            if (ViewData.ShowBallinkoPointer)
            {
                if (ViewData.PodiumType == PodiumType.Last) {
                    PodiumState_LastWitLight();
                }
                else
                {
                    PodiumState_RegularWithLight();
                }

                
            }
            else
            {
                if (ViewData.PodiumType == PodiumType.Last)
                {
                    PodiumState_LastWithoutLight();
                }
                else
                {
                    PodiumState_RegularWithoutLight();
                }
            }


            // Both podium labels are refreshed on every call, whichever variant was chosen.
            _numberPodium.TextLineRenderer.Text = ViewData.PodiumIndexStr;
            _txtNumberPodiumNext.TextRenderer.Text = ViewData.NextPodiumIndexStr; ;
        }
        #endregion
        
        #endregion

        public void ArenaChallengeState()
        {
            // The popup event goes to milestonePH while the inner content is put into its appear
            // state.
            MilestonePH_PopupArenaChallenge();
            _itemView.MilestoneState_Appear();

            // The logo is touched only when the last SetViewData asked for the pointer; otherwise
            // the icon is null and this step is skipped.
            _ballinkoIcon?.BalinkoLogo_ShowHideArenaChallenge();
        }

        public void MilestoneSucceedCelebrationState()
        {
            MilestonePH_PopupCompletedAppear();
            _itemView.MilestoneState_Appear();

            _ballinkoIcon?.BalinkoLogo_Show();
        }

        public void MilestoneSucceedDecisionState()
        {
            MilestonePH_PopupDecisionScreenAppear();
            _itemView.MilestoneState_Appear();
            
            _ballinkoIcon?.BalinkoLogo_Show();
        }

        /// <summary>
        /// Runs the same three steps as MilestoneSucceedCelebrationState.
        /// </summary>
        public void PopupCompletedAppearState()
        {
            MilestonePH_PopupCompletedAppear();
            _itemView.MilestoneState_Appear();

            _ballinkoIcon?.BalinkoLogo_Show();
        }





        #region PogoExecutableObject Methods


        /// <summary>
        /// Each method below posts one fixed event string to a single node's state machine. The
        /// strings are literal keys, so renaming one changes which event the node receives.
        /// </summary>
        public void MilestonePH_Off() {
            _milestonePH.PostStateMachineEvent("off");
        }

        public void MilestonePH_EnabledAppear() {
            _milestonePH.PostStateMachineEvent("enabledAppear");
        }

        public void MilestonePH_EnabledLastLanding() {
            _milestonePH.PostStateMachineEvent("enabledLastLanding");
        }

        public void MilestonePH_EnabledStatic() {
            _milestonePH.PostStateMachineEvent("enabledStatic");
        }

        public void MilestonePH_EnabledHide() {
            _milestonePH.PostStateMachineEvent("enabledHide");
        }

        public void MilestonePH_EnabledDisabled() {
            _milestonePH.PostStateMachineEvent("enabledDisabled");
        }

        public void MilestonePH_DisabledStatic() {
            _milestonePH.PostStateMachineEvent("disabledStatic");
        }

        public void MilestonePH_DisabledHide() {
            _milestonePH.PostStateMachineEvent("disabledHide");
        }

        public void MilestonePH_PopupArenaChallenge() {
            _milestonePH.PostStateMachineEvent("popupArenaChallenge");
        }

        public void MilestonePH_PopupCompletedAppear() {
            _milestonePH.PostStateMachineEvent("popupCompletedAppear");
        }

        public void MilestonePH_PopupCompletedDisappear() {
            _milestonePH.PostStateMachineEvent("popupCompletedDisappear");
        }

        public void MilestonePH_PopupDecisionScreenDisappear() {
            _milestonePH.PostStateMachineEvent("popupDecisionScreenDisappear");
        }

        public void MilestonePH_PopupDecisionScreenAppear() {
            _milestonePH.PostStateMachineEvent("popupDecisionScreenAppear");
        }

        public void MilestonePH_PopupMilestoneCompleted() {
            _milestonePH.PostStateMachineEvent("popupMilestoneCompleted");
        }

        public void MilestonePH_1() {
            _milestonePH.PostStateMachineEvent("1");
        }

        public void MilestoneIconBtn_NoSoundHover() {
            _milestoneIconBtn.PostStateMachineEvent("noSoundHover");
        }

        public void MilestoneIconBtn_YesSoundHover() {
            _milestoneIconBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void MilestoneIconBtn_Up() {
            _milestoneIconBtn.PostStateMachineEvent("up");
        }

        public void PodiumState_RegularWithoutLight() {
            _podiumState.PostStateMachineEvent("regularWithoutLight");
        }

        public void PodiumState_RegularWithLight() {
            _podiumState.PostStateMachineEvent("regularWithLight");
        }

        public void PodiumState_LastWitLight() {
            _podiumState.PostStateMachineEvent("lastWitLight");
        }

        public void PodiumState_LastWithoutLight() {
            _podiumState.PostStateMachineEvent("lastWithoutLight");
        }

        public void NextNumberPodium_Regular() {
            _nextNumberPodium.PostStateMachineEvent("regular");
        }

        public void NextNumberPodium_Last() {
            _nextNumberPodium.PostStateMachineEvent("last");
        }


		#endregion


		#region Overrides of UIControlV3

		protected override void InitializeComponents()
        {
            // milestonePH is found first because the holders, button, podium and next-number nodes
            // are searched beneath it.
            _milestonePH = _sceneObject.FindById<ControlNode>("milestonePH");
            _milestoneItemHolder = _milestonePH.FindById<ContainerNode>("MilestoneItemHolder");
            _milestoneIconBtn = _milestonePH.FindById<ButtonNode>("MilestoneIconBtn");
            _podiumState = _milestonePH.FindById<ControlNode>("podiumState");
            _balinkoItemHolder = _milestonePH.FindById<ContainerNode>("BalinkoItemHolder");
            _nextNumberPodium = _milestonePH.FindById<ControlNode>("nextNumberPodium");

            // These two labels sit one level deeper, under podiumState and nextNumberPodium, so
            // their lookups must come after those parent nodes are found.
            _numberPodium = _podiumState.FindById<BitmapTextNode>("numberPodium");
            _txtNumberPodiumNext = _nextNumberPodium.FindById<BitmapTextNode>("txtNumberPodiumNext");

            base.InitializeComponents();
            
        }
        #endregion
    }
}
