/*
 * Shows a milestone's reward content: a sprite-sheet background added under rewardsPlaceholder,
 * the prize text and the ball count. LevelRushRallyArenaMilestoneView owns an instance and feeds
 * it through the internal SetViewData. It also switches this view's milestoneState node between
 * its appear, text-free and other states by posting named events.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using Monosyne.Ext;
using BRITEVEX.Viper.Extensions;
using Monosyne.Sprite;

namespace BRITEVEX.LevelRushRally.View.Arena
{
    [SceneResource("LevelRushRally/MilestonesContainer/sceneLRRallyMilestoneItem.object")]
    public class LevelRushRallyArenaMilestoneViewContent : UIControlV3, ILevelRushRallyArenaMilestoneViewContent
    {

        /// <summary>
        /// Created in code rather than found in the scene, so it lasts for the control's lifetime
        /// and SetMilestoneBg only swaps the sheet it shows.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _milestoneBgNode;

		#region Instance Variables
		public ControlNode _milestoneState;
		public ContainerNode _rewardsPlaceholder;
		public BitmapTextNode _numberOfBalls;
		public BitmapTextNode _rewardsPrizeTxt;
		public BitmapTextNode _amountTxt;
		public BitmapTextNode _winUpToTxt;
		#endregion


		#region Instance Constructor/Destructor
		public LevelRushRallyArenaMilestoneViewContent(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
        {
            _milestoneBgNode = new SpriteFrameSheetReferenceNode(Game);
            _rewardsPlaceholder.AddChild(_milestoneBgNode);
            // The prize text starts empty until the first SetViewData supplies MaxWinStr.
            _rewardsPrizeTxt.TextLineRenderer.Text = string.Empty; 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the disposing path detaches this control from its parent before base
                // cleanup.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }
		#endregion

		#region Instance Properties
		public LevelRushRallyArenaMilestoneViewData ViewData { get; private set; }
		#endregion

		#region Instance Methods

        internal void SetViewData(LevelRushRallyArenaMilestoneViewData data) {
            ViewData = data;
            _rewardsPrizeTxt.TextLineRenderer.Text = data.MaxWinStr;
            _numberOfBalls.TextLineRenderer.Text = data.BallsCountStr; 

            // If IconAsset is null, or its raw asset is not a SpriteFrameSheet, the expression
            // yields null, and that null is what the background node receives.
            SetMilestoneBg(data.IconAsset?.RawAsset as SpriteFrameSheet);
        }


        /// <summary>
        /// Public so the background can also be replaced without a full data update.
        /// </summary>
        public void SetMilestoneBg(SpriteFrameSheet sprite) {
            _milestoneBgNode.SetSpriteFrameSheet(sprite);
        }





		#region PogoExecutableObject Methods


		public void MilestoneState_Hide() {
			_milestoneState.PostStateMachineEvent("hide");
		}

		public void MilestoneState_Appear() {
			_milestoneState.PostStateMachineEvent("appear");
		}

		public void MilestoneState_Static() {
			_milestoneState.PostStateMachineEvent("static");
		}

		public void MilestoneState_WithoutText() {
			_milestoneState.PostStateMachineEvent("withoutText");
		}

		public void MilestoneState_AppearBigNormal() {
			_milestoneState.PostStateMachineEvent("appearBigNormal");
		}


		#endregion


		#region Overrides of UIControlV3

		protected override void InitializeComponents()
		{
			// All other nodes are searched beneath milestoneState, so it has to be found first.
			_milestoneState = _sceneObject.FindById<ControlNode>("milestoneState");
			_rewardsPlaceholder = _milestoneState.FindById<ContainerNode>("rewardsPlaceholder");
			_numberOfBalls = _milestoneState.FindById<BitmapTextNode>("numberOfBalls");
			_rewardsPrizeTxt = _milestoneState.FindById<BitmapTextNode>("rewardsPrizeTxt");
			_amountTxt = _milestoneState.FindById<BitmapTextNode>("AmountTxt");
			_winUpToTxt = _milestoneState.FindById<BitmapTextNode>("WinUpToTxt");

			base.InitializeComponents();
		}
		#endregion
		#endregion
	}
}
