/*
 * Shows the star-streak reward popup. It has a container animation, an effects layer holding
 * confetti in a render target, an amount label, and a placeholder that RewardIconsContainer
 * exposes so callers can add reward icons. Closing is not wired in the constructor. Instead, each
 * OnShow runs the base show logic and then passes the collect button to the base HandleCloseButton
 * with the Success result. The remaining public methods only post named events to the node state
 * machines.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.Popup
{
	[SceneResource("Saga/StarStreak/RewardsPopup/sceneStarStreakRewardsPopup@.object", ScreenConstructor.ViewByType, SceneVersion.Unknown)]
	public class SagaStreakCollectRewardPopup : SagaPopupBase, ISagaStreakCollectRewardPopup
	{
		public ControlNode _containerAnimation;
		public ControlNode _effectsAnimation;
		public BitmapTextNode _txtYouJust;
		public ContainerNode _rewardPlaceholder;
		public RenderTargetNode _amount;
		public BitmapTextNode _titleText;
		public ButtonNode _btnCollect;
		public RenderTargetNode _confetyRT;
		public BitmapTextNode _txtAmount;
		public BitmapTextNode _collect;
		public ControlNode _confetyAnim;

		/// <summary>
		/// Returns the placeholder node itself, and it sits under containerAnimation, so children
		/// added through this property appear inside the animated container.
		/// </summary>
		public ContainerNode RewardIconsContainer => _rewardPlaceholder;

		public SagaStreakCollectRewardPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
		}

		public override void OnShow()
		{
			base.OnShow();
			base.HandleCloseButton(_btnCollect, SagaPopupResult.Success);
		}

		public void ContainerAnimation_Show()
		{
			_containerAnimation.PostStateMachineEvent("show");
		}

		public void ContainerAnimation_Hide()
		{
			_containerAnimation.PostStateMachineEvent("hide");
		}

		public void EffectsAnimation_Default()
		{
			_effectsAnimation.PostStateMachineEvent("default");
		}

		public void EffectsAnimation_Anim()
		{
			_effectsAnimation.PostStateMachineEvent("anim");
		}

		public void ConfetyAnim_HideConfety()
		{
			_confetyAnim.PostStateMachineEvent("hideConfety");
		}

		public void ConfetyAnim_ShowConfety()
		{
			_confetyAnim.PostStateMachineEvent("showConfety");
		}

		public void BtnCollect_Up()
		{
			_btnCollect.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Lookup order follows the node tree: confetyRT lives under EffectsAnimation rather than
		/// the main container, TxtAmount under the Amount render target and confetyAnim under
		/// confetyRT, so each parent is resolved before its children.
		/// </summary>
		protected override void InitializeComponents()
		{
			_containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
			_effectsAnimation = _containerAnimation.FindById<ControlNode>("EffectsAnimation");
			_txtYouJust = _containerAnimation.FindById<BitmapTextNode>("txtYouJust");
			_rewardPlaceholder = _containerAnimation.FindById<ContainerNode>("rewardPlaceholder");
			_amount = _containerAnimation.FindById<RenderTargetNode>("Amount");
			_titleText = _containerAnimation.FindById<BitmapTextNode>("titleText");
			_btnCollect = _containerAnimation.FindById<ButtonNode>("btnCollect");
			_confetyRT = _effectsAnimation.FindById<RenderTargetNode>("confetyRT");
			_txtAmount = _amount.FindById<BitmapTextNode>("TxtAmount");
			_collect = _btnCollect.FindById<BitmapTextNode>("collect");
			_confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
			base.InitializeComponents();
		}
	}
}
