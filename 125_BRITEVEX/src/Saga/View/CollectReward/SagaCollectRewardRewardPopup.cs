using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.CollectReward
{
	/// <summary>
	/// Popup view that owns three reward holders and forwards state names to the itemHolderNumber
	/// state machine, which animates the layout for one, two or three rewards.
	/// </summary>
	[SceneResource("Saga/RewardsPopup/sceneRewardPopup@.object")]
	public class SagaCollectRewardRewardPopup : SagaPopupBase, ISagaCollectRewardPopup
	{
		private readonly ContainerNode[] _rewardContainers;

		public event Action StartClosing = () => { };

		public SagaCollectRewardRewardPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// The order matters: index 0 to 2 is the slot the presenter fills for reward 0 to 2,
			// so the holders must stay listed in this order.
			_rewardContainers = new ContainerNode[] { _itemHolder0, _itemHolder1, _itemHolder2 };
			_btnClose.Clicked += OnClosePopup;
		}

		public ContainerNode[] RewardContainers
		{
			get { return _rewardContainers; }
		}

		/// <summary>
		/// These names must match states in the scene's itemHolderNumber state machine; they are
		/// the same strings the generated ItemHolderNumber accessors post.
		/// </summary>
		public string SingleRewardShowState
		{
			get { return "oneShow"; }
		}

		public string TwoRewardsShowState
		{
			get { return "twoShow"; }
		}

		public string ThreeRewardsShowState
		{
			get { return "threeShow"; }
		}

		public string SingleRewardHideState
		{
			get { return "oneHide"; }
		}

		public string TwoRewardsHideState
		{
			get { return "twoHide"; }
		}

		public string ThreeRewardsHideState
		{
			get { return "threeHide"; }
		}

		/// <summary>
		/// Posts the event without waiting, used when showing, where nothing has to follow the
		/// animation.
		/// </summary>
		public void SetItemHolderState(string stateName)
		{
			_itemHolderNumber.PostStateMachineEvent(stateName);
		}

		/// <summary>
		/// The returned task lets the caller wait for the hide animation before closing the popup.
		/// </summary>
		public Task SetItemHolderStateAsync(string stateName)
		{
			return _itemHolderNumber.PostStateMachineEventAsync(stateName);
		}

		public void ClosePopup()
		{
			this.DoClose(SagaPopupResult.Success);
		}

		/// <summary>
		/// Unsubscribing first makes a second tap do nothing, so StartClosing is raised only once
		/// and the close sequence cannot run twice.
		/// </summary>
		private void OnClosePopup()
		{
			_btnClose.Clicked -= OnClosePopup;
			StartClosing();
		}

		#region Auto-generated
		#region SceneAccess

		/*
		Auto-generated accessors for <scene>.scene

		AssetID : Saga/RewardsPopup/sceneRewardPopup@.object
		*/

		/// <summary>
		/// Shows the element named 'container'
		/// </summary>
		public void Container_Show()
		{
			_container.PostStateMachineEvent("show");
		}

		/// <summary>
		/// Performs actions specified for state 'idle'
		/// </summary>
		public void Container_Idle()
		{
			_container.PostStateMachineEvent("idle");
		}

		/// <summary>
		/// Hides the element named 'container'
		/// </summary>
		public void Container_Hide()
		{
			_container.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// Performs actions specified for state 'default'
		/// </summary>
		public void Container_Default()
		{
			_container.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Hides the element named 'confetyAnim'
		/// </summary>
		public void ConfetyAnim_HideConfety()
		{
			_confetyAnim.PostStateMachineEvent("hideConfety");
		}

		/// <summary>
		/// Shows the element named 'confetyAnim'
		/// </summary>
		public void ConfetyAnim_ShowConfety()
		{
			_confetyAnim.PostStateMachineEvent("showConfety");
		}

		/// <summary>
		/// Performs actions specified for state 'default'
		/// </summary>
		public void ItemHolderNumber_Default()
		{
			_itemHolderNumber.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Shows the element named 'itemHolderNumber'
		/// </summary>
		public void ItemHolderNumber_ThreeShow()
		{
			_itemHolderNumber.PostStateMachineEvent("threeShow");
		}

		/// <summary>
		/// Performs actions specified for state 'threeIdle'
		/// </summary>
		public void ItemHolderNumber_ThreeIdle()
		{
			_itemHolderNumber.PostStateMachineEvent("threeIdle");
		}

		/// <summary>
		/// Hides the element named 'itemHolderNumber'
		/// </summary>
		public void ItemHolderNumber_ThreeHide()
		{
			_itemHolderNumber.PostStateMachineEvent("threeHide");
		}

		/// <summary>
		/// Shows the element named 'itemHolderNumber'
		/// </summary>
		public void ItemHolderNumber_TwoShow()
		{
			_itemHolderNumber.PostStateMachineEvent("twoShow");
		}

		/// <summary>
		/// Performs actions specified for state 'twoIdle'
		/// </summary>
		public void ItemHolderNumber_TwoIdle()
		{
			_itemHolderNumber.PostStateMachineEvent("twoIdle");
		}

		/// <summary>
		/// Hides the element named 'itemHolderNumber'
		/// </summary>
		public void ItemHolderNumber_TwoHide()
		{
			_itemHolderNumber.PostStateMachineEvent("twoHide");
		}

		/// <summary>
		/// Shows the element named 'itemHolderNumber'
		/// </summary>
		public void ItemHolderNumber_OneShow()
		{
			_itemHolderNumber.PostStateMachineEvent("oneShow");
		}

		/// <summary>
		/// Performs actions specified for state 'oneIdle'
		/// </summary>
		public void ItemHolderNumber_OneIdle()
		{
			_itemHolderNumber.PostStateMachineEvent("oneIdle");
		}

		/// <summary>
		/// Hides the element named 'itemHolderNumber'
		/// </summary>
		public void ItemHolderNumber_OneHide()
		{
			_itemHolderNumber.PostStateMachineEvent("oneHide");
		}

		/// <summary>
		/// Performs actions specified for state 'up'
		/// </summary>
		public void BtnClose_Up()
		{
			_btnClose.PostStateMachineEvent("up");
		}

		#endregion // SceneAccess

		#region Component Loading

		public ControlNode _container;
		public RenderTargetNode _confetyRT;
		public SpriteNode _txtIncredible;
		public SpriteNode _txtEnjoy;
		public ControlNode _itemHolderNumber;
		public ButtonNode _btnClose;
		public ControlNode _confetyAnim;
		public ContainerNode _itemHolder0;
		public ContainerNode _itemHolder1;
		public ContainerNode _itemHolder2;

		/// <summary>
		/// Lookups follow the scene hierarchy: each child is searched under the parent found before
		/// it, so a parent must be assigned before its children. The base call comes last, after
		/// all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_container = _sceneObject.FindById<ControlNode>("container");
			_confetyRT = _container.FindById<RenderTargetNode>("confetyRT");
			_txtIncredible = _container.FindById<SpriteNode>("txtIncredible");
			_txtEnjoy = _container.FindById<SpriteNode>("txtEnjoy");
			_itemHolderNumber = _container.FindById<ControlNode>("itemHolderNumber");
			_btnClose = _container.FindById<ButtonNode>("btnClose");
			_confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
			_itemHolder0 = _itemHolderNumber.FindById<ContainerNode>("itemHolder0");
			_itemHolder1 = _itemHolderNumber.FindById<ContainerNode>("itemHolder1");
			_itemHolder2 = _itemHolderNumber.FindById<ContainerNode>("itemHolder2");
			base.InitializeComponents();
		}

		#endregion // Component Loading
		#endregion // Auto-generated
	}
}
