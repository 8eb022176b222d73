/*
 * Shows one milestone on the trail as a scroll item: a dot with an icon and the required-steps
 * text, plus one or two prize views built by a factory. SetData clears any earlier prize views,
 * fills the dot and picks the one- or two-prize layout from the prize count. It then wires each
 * prize view's clicks into the container's CollectClicked and LockClicked events and finally
 * raises Created. Reward state changes toggle the collect indicators, with a combined indicator
 * when both prizes are reached. Dispose raises OnDestroy before base disposal, so listeners can
 * unhook while ViewData is still set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View.Sprite;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Arena.View.Utils;
using BRITEVEX.XHunt.Arena.View.Utils.ViewFactory;
using BRITEVEX.XHunt.Common.Model;
using XLog;

namespace BRITEVEX.XHunt.Arena.View
{
	[SceneResource("XHunt/Arena/Items/sceneItemContainer.object")]
	public class XHuntMilestoneItemContainer: ScrollItemNode, IDataView<TrailMilestoneViewData>, IXHuntMilestoneItemViewContainer
	{
		private readonly IXHuntMilestoneItemViewFactory _itemViewFactory;
		public BoundsLayoutElementNode _scrolItemContainer;
		public ControlNode _scrolItem;
		public ControlNode _scroltDotBig;
		public BitmapTextNode _scrolDotBigTxt;
		public ContainerNode _scrolItemPlace;
		public ContainerNode _scrolItemPlace2;
		
		private readonly List<XHuntMilestoneItemView> _milestoneItems = new List<XHuntMilestoneItemView>();

		public event Action<XHuntMilestoneItemContainer> Created = delegate { };
		public event Action<XHuntMilestoneItemContainer> OnDestroy = delegate { };
		public event Action<XHuntChaseMilestonePrizeConfig[]> CollectClicked = delegate { };
		public event Action<XHuntChaseMilestonePrizeConfig> LockClicked = delegate { };
		
		public XHuntMilestoneItemContainer(ContainerNode rootNode, IHierarchicContentManager contentManager, IXHuntMilestoneItemViewFactory itemViewFactory) : base(rootNode, contentManager)
		{
			_itemViewFactory = itemViewFactory;
			// The icon node is created here and placed inside the big dot. This relies on the
			// scene fields having been found already.
			_iconNode = new SpriteFrameSheetReferenceNode(_scrolItem.Game);
			_scroltDotBig.AddChild(_iconNode);
		}
		
		/// <summary>
		/// Item size comes from the container's bounds, so it follows the scene layout rather than
		/// the icon.
		/// </summary>
		public override Size ItemSize => _scrolItemContainer.BoundingRect.Size();
		
		public AbstractNode Container => _scrolItemContainer;
		
		public override void Dispose()
		{
			OnDestroy.Invoke(this);
			base.Dispose();
		}
		private static readonly Logger Log = LogManager.Default.GetLogger<XHuntMilestoneItemContainer>();
		
		public TrailMilestoneViewData ViewData { get; private set; }
		/// <summary>
		/// Each read builds a new list, so changes made to it do not reach the internal list.
		/// </summary>
		public List<IXHuntMilestoneItemView> MilestoneItemViews => _milestoneItems.Cast<IXHuntMilestoneItemView>().ToList();
		public AbstractNode Node => _scrolItemContainer;
		public void SetData(TrailMilestoneViewData data, int tag)
		{
			// Prize views added by an earlier call are taken off the place nodes before the list
			// is cleared.
			for (var i = 0; i < _milestoneItems.Count; i++)
				(i == 0 ? _scrolItemPlace : _scrolItemPlace2).RemoveChild(_milestoneItems[i]);
			_milestoneItems.Clear();
			ViewData = data;
			SetDotIcon(data.BgIcon);
			_scrolDotBigTxt.TextLineRenderer.Text = data.StepsRequiredStr;
			
			var config = data.Milestone.Config;
			// Only prize counts of one or two get a layout. Any other count is logged, gets no
			// prize views, and still raises Created.
			if (config.Prizes.Count == 1)
			{
				ScrolItem_One();
				var itemView = _itemViewFactory.Create(data, config.Prizes[0]);
				// A null view from the factory returns early, so Created is not raised for this
				// data.
				if (itemView == null) return;
				itemView.CollectBtnClicked += (s => CollectClicked.Invoke(new []{s}));
				itemView.LockBtnClicked += s => LockClicked.Invoke(s);
				// With a single prize, reaching the reward shows the collect indicator; other
				// states leave the indicator as it is.
				itemView.OnRewardStateChangedEvent += () =>
				{
					if (itemView.RewardState == XHuntChaseMilestoneRewardState.Reached)
						itemView.IndItem_Collect();
				};
				// UpdateState is called after the handler is attached, so any state change it
				// triggers is already handled.
				itemView.UpdateState();
				_scrolItemPlace.AddChild(itemView);
				_milestoneItems.Add(itemView);
			} 
			else if (config.Prizes.Count == 2)
			{
				ScrolItem_Two();
				var itemView = _itemViewFactory.Create(data, data.Milestone.Config.Prizes[0]);
				if (itemView == null) return;
				itemView.CollectBtnClicked += (s => CollectClicked.Invoke(new []{s}));
				// With two prizes, both views also forward the collect-two click, which claims
				// every prize of the milestone at once.
				itemView.CollectTwoBtnClicked += OnCollectTwoBtnClicked;
				itemView.LockBtnClicked += s => LockClicked.Invoke(s);
				var passItemView = _itemViewFactory.Create(data, config.Prizes[1]);
				if (passItemView == null) return;
				passItemView.CollectBtnClicked += s => CollectClicked.Invoke(new []{s});
				passItemView.CollectTwoBtnClicked += OnCollectTwoBtnClicked;
				passItemView.LockBtnClicked += s => LockClicked.Invoke(s);
				// Both views share one handler that looks at the pair together.
				itemView.OnRewardStateChangedEvent += () => OnRewardStateChanged(itemView, passItemView);
				passItemView.OnRewardStateChangedEvent += () => OnRewardStateChanged(itemView, passItemView);
				itemView.UpdateState();
				passItemView.UpdateState();
				_scrolItemPlace.AddChild(itemView);
				_scrolItemPlace2.AddChild(passItemView);
				
				_milestoneItems.Add(itemView);
				_milestoneItems.Add(passItemView);
			}
			else
			{
				Log.ErrorFormat("Not valid prize count: {0}", config.Prizes.Count);
			}

			Created.Invoke(this);
		}
		
		private readonly SpriteFrameSheetReferenceNode _iconNode;
		
		private void SetDotIcon(SpriteFrameSheet sprite)
		{
			this._iconNode.SetSpriteFrameSheet(sprite);
			var size = new Vector2D(this._iconNode.BoundingRect.Width, this._iconNode.BoundingRect.Height);
			// The container is offset by half the icon size; a 40 by 30 icon puts it at (20, 15).
			_scrolItemContainer.TransformModel.Position = size * 0.5f;
		}
		
		private void OnCollectTwoBtnClicked() 
		{
			// Passes every configured prize as one array, in config order.
			CollectClicked?.Invoke(ViewData.Milestone.Config.Prizes.ToArray());
		}
		
		private static void OnRewardStateChanged(XHuntMilestoneItemView left, XHuntMilestoneItemView right)
		{
			// If both are reached, the left indicator is hidden and the right shows the combined
			// one. If only one is reached, that side shows its single collect indicator. If
			// neither is, nothing changes and earlier indicators stay.
			if (left.RewardState == XHuntChaseMilestoneRewardState.Reached && right.RewardState == XHuntChaseMilestoneRewardState.Reached)
			{
				left.IndItem_Hide();
				right.IndItem_Collect2();
				return;
			}
			if (left.RewardState == XHuntChaseMilestoneRewardState.Reached)
			{
				left.IndItem_Collect();
				return;
			}
			if (right.RewardState == XHuntChaseMilestoneRewardState.Reached)
			{
				right.IndItem_Collect();
			}
		}
		
		/// <summary>
		/// These post the one-prize, two-prize or hidden layout state to the scrolItem state
		/// machine.
		/// </summary>
		public void ScrolItem_One()
        {
            this._scrolItem.PostStateMachineEvent("one");
        }
        public void ScrolItem_Two()
        {
        	this._scrolItem.PostStateMachineEvent("two");
        }
        public void ScrolItem_Hide()
        {
        	this._scrolItem.PostStateMachineEvent("hide");
        }
		protected override void InitializeComponents()
		{
			// ScrolItem is found before the two prize places because they are searched inside it.
			_scrolItemContainer = _sceneObject.FindById<BoundsLayoutElementNode>("ScrolItemContainer");
			_scrolItem = _scrolItemContainer.FindById<ControlNode>("scrolItem");
			_scroltDotBig = _scrolItemContainer.FindById<ControlNode>("ScroltDotBig");
			_scrolDotBigTxt = _scrolItemContainer.FindById<BitmapTextNode>("ScrolDotBigTxt");
			_scrolItemPlace = _scrolItem.FindById<ContainerNode>("ScrolItemPlace");
			_scrolItemPlace2 = _scrolItem.FindById<ContainerNode>("ScrolItemPlace2");
			base.InitializeComponents();
		}
	}
}
