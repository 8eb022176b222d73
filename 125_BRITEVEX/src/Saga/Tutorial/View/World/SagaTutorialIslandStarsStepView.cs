/*
 * Drives a tutorial step scene with an arrow and a tooltip that sit either below or above a
 * target. InitializeComponents finds the nodes by id, and the constructor pairs the two side bound
 * nodes with the two side-placement methods by index. ShowPosition applies one side by index after
 * checking the range. Tooltip and arrow animations are named events posted to each node's state
 * machine, and Disposing is raised after base disposal.
 */
using Autofac;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.Presenters;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using System;
using Monosyne.Graphics;
using Monosyne.Ext;
using Core.Utils;

namespace BRITEVEX.Saga.Tutorial.View.World
{
	[SceneResource( "Saga/Tutorial/sceneIslandStarsStep.object", ScreenConstructor.Specific, SceneVersion.V1 )]
	public class SagaTutorialIslandStarsStepView : UIControlV3, ISagaTutorialStepView
	{
		public WidgetNode _tutorial;
		public ControlNode _arrowType;
		public ContainerNode _bottomBounds;
		public ControlNode _tooltip;
		public ControlNode _arrow;
		public ContainerNode _topBounds;
		public MultilineBitmapTextNode _txtStarsIsland;
		/// <summary>
		/// Index 0 is the bottom bounds and index 1 the top bounds, matching the order of
		/// _changePositionsAction.
		/// </summary>
		private readonly AbstractNode[] _positionBoundsNodes;
		private readonly Action[] _changePositionsAction;

		/// <summary>
		/// Starts with an empty handler so Invoke needs no null check.
		/// </summary>
		public event Action Disposing = () => { };

		public SagaTutorialIslandStarsStepView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base(rootNode, contentManager)
		{
			// Stores the references the fields hold when this constructor body runs; later
			// reassignment of the fields does not reach the array.
			_positionBoundsNodes = new AbstractNode[] { _bottomBounds, _topBounds };
			_changePositionsAction = new Action[] { ArrowType_BottomSide, ArrowType_TopSide };
		}

		public WidgetNode[] ClickableAreaNodes
		{
			get
			{
				// Returns the value from Array<WidgetNode>.Empty instead of allocating a new array
				// on each read.
				return Array<WidgetNode>.Empty;
			}
		}

		public Vector2D[] HighlightTargets
		{
			get
			{
				// Built fresh on each read from this view's current transform position.
				return new Vector2D[] { TransformModel.Position };
			}
		}

		public ContainerNode RootNode
		{
			get
			{
				return this;
			}
		}

		public IContentManager GetContentManager
		{
			get
			{
				return this.ContentManager;
			}
		}

		public Texture2D HighlightMaskTexture
		{
			get
			{
				// Loaded through the view's content manager on every read.
				return this.ContentManager.Load<Texture2D>( "mask_stars.png" );
			}
		}

		public AbstractNode[] PositionBoundsNodes
		{
			get
			{
				// Returns the stored array itself, not a copy.
				return _positionBoundsNodes;
			}
		}

		public Action[] ShowPositionActions
		{
			get
			{
				return _changePositionsAction;
			}
		}

		public void ShowPosition( int index )
		{
			// Indices out of range are ignored without error: with two actions, 0 posts
			// "bottomSide", 1 posts "topSide", and -1 or 2 do nothing.
			if ( index >= 0 && index < _changePositionsAction.Length )
			{
				_changePositionsAction[ index ]();
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			// Subscribers hear of disposal only when disposing is true, after the base class has
			// finished.
			if ( disposing )
				this.Disposing.Invoke();
		}

		public void ArrowType_BottomSide()
		{
			// The side is chosen by one event on the arrow-type node, which parents the bounds,
			// the tooltip and the arrow.
			this._arrowType.PostStateMachineEvent( "bottomSide" );
		}

		public void ArrowType_TopSide()
		{
			this._arrowType.PostStateMachineEvent( "topSide" );
		}

		public void Tooltip_Show()
		{
			// Tooltip and arrow take the same four event names on separate nodes, so each animates
			// on its own.
			this._tooltip.PostStateMachineEvent( "show" );
		}

		public void Tooltip_Static()
		{
			this._tooltip.PostStateMachineEvent( "static" );
		}

		public void Tooltip_Hide()
		{
			this._tooltip.PostStateMachineEvent( "hide" );
		}

		public void Tooltip_Empty()
		{
			this._tooltip.PostStateMachineEvent( "empty" );
		}

		public void Arrow_Show()
		{
			this._arrow.PostStateMachineEvent( "show" );
		}

		public void Arrow_Static()
		{
			this._arrow.PostStateMachineEvent( "static" );
		}

		public void Arrow_Hide()
		{
			this._arrow.PostStateMachineEvent( "hide" );
		}

		public void Arrow_Empty()
		{
			this._arrow.PostStateMachineEvent( "empty" );
		}

		protected override void InitializeComponents()
		{
			this._tutorial = this._sceneObject.FindById<WidgetNode>( "tutorial" );
			this._arrowType = this._tutorial.FindById<ControlNode>( "arrowType" );
			// Unlike the corner views, the bounds nodes are ContainerNodes looked up under the
			// arrow-type node, so that node must be found before them.
			this._bottomBounds = this._arrowType.FindById<ContainerNode>( "bottomBounds" );
			this._tooltip = this._arrowType.FindById<ControlNode>( "tooltip" );
			this._arrow = this._arrowType.FindById<ControlNode>( "arrow" );
			this._topBounds = this._arrowType.FindById<ContainerNode>( "topBounds" );
			// The text node is a child of the tooltip, so the tooltip lookup has to come first.
			this._txtStarsIsland = this._tooltip.FindById<MultilineBitmapTextNode>( "txtStarsIsland" );
			base.InitializeComponents();
		}
	}
}
