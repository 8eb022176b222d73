/*
 * Hosts the arena's scrollable milestone trail inside a parallax scroll node and relays prize
 * clicks from its item views to its own two events. The first SetMilestones call builds the node
 * through a binding from the factory and hands it four callbacks. These record item containers by
 * milestone number, collect step views, and hook or unhook each container's click events. Later
 * calls only replace the node's data source. The scroll members read or drive the parallax node,
 * so SetMilestones must have run before any of them is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using Monosyne.Tools;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.View.ParallaxLayout;
using SF.Common.View.Sprite;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Arena.View.Utils;
using BRITEVEX.XHunt.Arena.View.Utils.ViewFactory;
using BRITEVEX.XHunt.Common.Model;
using XLog;

namespace BRITEVEX.XHunt.Arena.View
{
	[SceneResource("XHunt/Arena/sceneXHuntArenaScrolContainer.object")]
	public class XHuntArenaMilestonesView : UIControlV3, IXHuntArenaMilestonesView
	{
		private readonly IMilestonesBindingFactory _bindingFactory;
		private readonly IParallaxLayoutNodeFactory _parallaxLayoutNodeFactory;
		private ParallaxNode _parallaxNode;
		public ControlNode _placeXHuntContainer;
		public LinearLayoutGroupNode _placeXHuntItems;
		/// <summary>
		/// Keyed by milestone number; OnItemCreated adds entries and OnMilestoneDestroyed removes
		/// them one by one.
		/// </summary>
		private readonly Dictionary<int, XHuntMilestoneItemContainer> _itemContainers = new Dictionary<int, XHuntMilestoneItemContainer>();
		/// <summary>
		/// Step views are only ever added to this list, never removed.
		/// </summary>
		private List<XHuntMilestoneStepItemView> _stepsViews = new List<XHuntMilestoneStepItemView>();

		/// <summary>
		/// Empty default handlers let Invoke run without a null check when nothing has subscribed.
		/// </summary>
		public event Action<XHuntChaseMilestonePrizeConfig[]> MilestoneCollectClicked = delegate { };
		public event Action<XHuntChaseMilestonePrizeConfig> MilestoneLockClicked = delegate { };
		
		public XHuntArenaMilestonesView(ContainerNode rootNode, IHierarchicContentManager contentManager,
			IParallaxLayoutNodeFactory parallaxLayoutNodeFactory, IMilestonesBindingFactory bindingFactory) : base(rootNode, contentManager)
		{
			this._parallaxLayoutNodeFactory = parallaxLayoutNodeFactory;
			_bindingFactory = bindingFactory;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				this.DetachFromParent();
			}
			base.Dispose(disposing);
		}

		public void SetMilestones(TrailViewData viewData)
		{
			// The binding and node are built only once. The milestone count given to the binding
			// is the step count of this first call, and later calls keep that binding.
			if (_parallaxNode == null)
			{
				var milestonesCount = viewData.Steps.Count; 
				var binding = _bindingFactory.CreateBinding(Game, milestonesCount, OnMilestoneCreated, OnMilestoneDestroyed, 
					OnItemCreated, OnStepCreated);
				_parallaxNode = CreateParallaxNode(_placeXHuntItems, binding, viewData);
			}
			// A fresh list copy of the steps is assigned on every call, the first one included.
			_parallaxNode.Source = viewData.Steps.ToList();
		}

		public IXHuntMilestoneItemViewContainer GetMilestoneViewProvider(int milestoneNumber) 
		{
			// Throws KeyNotFoundException when no container with that number is currently
			// registered.
			return _itemContainers[milestoneNumber];
		}

		public IXHuntMilestoneStepView GetStepView(int stepNumber)
		{
			// Picks the step view with the smallest milestone number that is at least stepNumber.
			// With views numbered 3, 6 and 9, asking for 4 gives the view numbered 6, and asking
			// for 10 gives null.
			return _stepsViews.Where(p => p.ViewData.MilestoneNumber >= stepNumber).OrderBy(p=>p.ViewData.MilestoneNumber).FirstOrDefault();
		}

		private void OnMilestoneCreated(XHuntMilestoneItemContainer view)
		{
			view.CollectClicked += OnMilestoneItemCollectClicked;
			view.LockClicked += OnMilestoneItemLockClicked;
		}

		private void OnMilestoneDestroyed(XHuntMilestoneItemContainer view) 
		{
			_itemContainers.Remove(view.ViewData.MilestoneNumber);
			view.CollectClicked -= OnMilestoneItemCollectClicked;
			view.LockClicked -= OnMilestoneItemLockClicked;
		}
		
		private void OnItemCreated(XHuntMilestoneItemContainer view)
		{
			// Dictionary.Add throws if a container with the same milestone number is still
			// registered.
			_itemContainers.Add(view.ViewData.MilestoneNumber, view);
		}
		private void OnStepCreated(XHuntMilestoneStepItemView stepItemView)
		{
			_stepsViews.Add(stepItemView);
		}
		
		public void MoveTo(Vector2D offset)
		{
			this._parallaxNode.ScrollTo(offset);
		}
		public Vector2D ContentOffset => this._parallaxNode.ContentOffset;
		public Size ViewportSize => this._parallaxNode.ViewportSize;
		public float ScrollProgress { get => _parallaxNode.Progress; set => _parallaxNode.Progress = value; }
		public bool IsHorizontal => _parallaxNode.IsHorizontalScroll;
		public bool IsInvertScroll => _parallaxNode.IsInvertScroll;

		private void OnMilestoneItemCollectClicked(XHuntChaseMilestonePrizeConfig[] prizes)
			=> MilestoneCollectClicked.Invoke(prizes);
		private void OnMilestoneItemLockClicked(XHuntChaseMilestonePrizeConfig prize)
			=> MilestoneLockClicked.Invoke(prize);

		private ParallaxNode CreateParallaxNode(ContainerNode container, IDataViewBinding binding, TrailViewData viewData)
		{
			// Existing children are cleared so the new parallax node ends up as the container's
			// only child.
			container.RemoveAllChildren();
			var containerSize = container.BoundingRect.Size();
			// The node takes the container's size, position and bounds, and Initialize runs before
			// it is attached to the container.
			var parallaxNode = new ParallaxNode(container.Game, containerSize, binding, _parallaxLayoutNodeFactory, 
				viewData.LayoutConfig, viewData.ScrollDirection);
			parallaxNode.TransformModel.Position = container.BoundingRect.Position();
			parallaxNode.BoundingRect = container.BoundingRect;
			parallaxNode.Initialize();
			container.AddChild(parallaxNode);
			return parallaxNode;

		}

		protected override void InitializeComponents()
		{
			// Scene fields are looked up by id before the base initialization runs.
			_placeXHuntContainer = _sceneObject.FindById<ControlNode>("placeXHuntContainer");
			_placeXHuntItems = _placeXHuntContainer.FindById<LinearLayoutGroupNode>("placeXHuntItems");
			base.InitializeComponents();
		}
	}
}
