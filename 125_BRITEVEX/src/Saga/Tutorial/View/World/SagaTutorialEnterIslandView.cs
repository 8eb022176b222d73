/*
 * Drives one tutorial step scene with an arrow and a tooltip that can sit at any of four corners
 * around a target. Each one animates through show, static, hide and empty states. Nodes are found
 * by id in InitializeComponents, and each visual change is a named event posted to a node's state
 * machine. The constructor pairs the four corner bound nodes with the four corner-placement
 * methods by index, so a caller can pick a corner through PositionBoundsNodes and apply it through
 * the matching entry of ShowPositionActions. Disposing is raised once base disposal has finished.
 */
using Autofac;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using System;
using Monosyne.Graphics;
using Monosyne.Ext;

namespace BRITEVEX.Saga.Tutorial.View.World
{
	[SceneResource ("Saga/Tutorial/sceneFirstMapStep.object", ScreenConstructor.Specific, SceneVersion.V1)]
	public class SagaTutorialEnterIslandView : UIControlV3, ISagaTutorialStepView
	{
		/// <summary>
		/// These fields are public and filled by id lookups in InitializeComponents; assigning them
		/// elsewhere later leaves the constructor's arrays holding the earlier references.
		/// </summary>
		public WidgetNode _tutorial;
		public ControlNode _topLeftBounds;
		public ControlNode _topRightBounds;
		public ControlNode _bottomLeftBounds;
		public ControlNode _bottomRightBounds;
		public ControlNode _arrowType;
		public ControlNode _tooltip;
		public ControlNode _arrow;
		public MultilineBitmapTextNode _txtPressIsland;
		/// <summary>
		/// Kept in the same order as _changePositionsAction (0 bottom-left, 1 bottom-right, 2
		/// top-left, 3 top-right), so element i of each array describes the same corner.
		/// </summary>
		private readonly AbstractNode[] _positionBoundsNodes;
		private readonly Action[] _changePositionsAction;

		/// <summary>
		/// Starts with an empty handler so Invoke needs no null check when nothing has subscribed.
		/// </summary>
		public event Action Disposing = () => { };

		public SagaTutorialEnterIslandView (ContainerNode rootNode, IHierarchicContentManager contentManager) : base (rootNode, contentManager)
		{
			// The array stores the references the fields hold at the moment this constructor body
			// runs, not the fields themselves.
			_positionBoundsNodes = new AbstractNode[] { _bottomLeftBounds, _bottomRightBounds,_topLeftBounds, _topRightBounds };
			// Each method group becomes a delegate bound to this instance; for example, invoking
			// element 3 posts "toprRight" to the arrow-type node.
			_changePositionsAction = new Action[] { ArrowType_BottomLeft, ArrowType_BottomRight, ArrowType_TopLeft, ArrowType_ToprRight };
		}

		public WidgetNode[] ClickableAreaNodes
		{
			get
			{
				// A new one-element array is built on every read, so changing the returned array
				// does not affect the view.
				return new WidgetNode[] { _tutorial };
			}
		}

		public Vector2D[] HighlightTargets
		{
			get
			{
				// Uses the position of this view's own transform as read at the time of the call.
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

		public Texture2D HighlightMaskTexture
		{
			get
			{
				// Loaded through the view's content manager each time the property is read.
				return this.ContentManager.Load<Texture2D> ("mask_island.png");
			}
		}

		public IContentManager GetContentManager
		{
			get
			{
				return this.ContentManager;
			}
		}

		public AbstractNode[] PositionBoundsNodes
		{
			get
			{
				// Returns the stored array itself, so writing to its elements changes what later
				// readers get.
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

		protected override void Dispose (bool disposing)
		{
			// Base disposal runs first, and subscribers are notified only when disposing is true,
			// not on a call with false.
			base.Dispose (disposing);
			if (disposing) this.Disposing.Invoke ();
		}

		public void ArrowType_TopLeft ()
		{
			// Each ArrowType method changes the corner by posting one event to the arrow-type
			// node, which is the parent of both the tooltip and the arrow.
			this._arrowType.PostStateMachineEvent ("topLeft");
		}

		public void ArrowType_BottomLeft ()
		{
			this._arrowType.PostStateMachineEvent ("bottomLeft");
		}

		public void ArrowType_ToprRight ()
		{
			this._arrowType.PostStateMachineEvent ("toprRight");
		}

		public void ArrowType_BottomRight ()
		{
			this._arrowType.PostStateMachineEvent ("bottomRight");
		}

		public void Tooltip_Show ()
		{
			// The tooltip and arrow methods post the same four event names to their own nodes, so
			// the two can be animated independently.
			this._tooltip.PostStateMachineEvent ("show");
		}

		public void Tooltip_Static ()
		{
			this._tooltip.PostStateMachineEvent ("static");
		}

		public void Tooltip_Hide ()
		{
			this._tooltip.PostStateMachineEvent ("hide");
		}

		public void Tooltip_Empty ()
		{
			this._tooltip.PostStateMachineEvent ("empty");
		}

		public void Arrow_Show ()
		{
			this._arrow.PostStateMachineEvent ("show");
		}

		public void Arrow_Static ()
		{
			this._arrow.PostStateMachineEvent ("static");
		}

		public void Arrow_Hide ()
		{
			this._arrow.PostStateMachineEvent ("hide");
		}

		public void Arrow_Empty ()
		{
			this._arrow.PostStateMachineEvent ("empty");
		}

		protected override void InitializeComponents ()
		{
			// Lookups go from parent to child: the tooltip and arrow are searched under the
			// arrow-type node and the text under the tooltip, so reordering these lines would
			// search from a field not yet assigned.
			this._tutorial = this._sceneObject.FindById<WidgetNode> ("tutorial");
			this._topLeftBounds = this._tutorial.FindById<ControlNode> ("topLeftBounds");
			this._topRightBounds = this._tutorial.FindById<ControlNode> ("topRightBounds");
			this._bottomLeftBounds = this._tutorial.FindById<ControlNode> ("bottomLeftBounds");
			this._bottomRightBounds = this._tutorial.FindById<ControlNode> ("bottomRightBounds");
			this._arrowType = this._tutorial.FindById<ControlNode> ("arrowType");
			this._tooltip = this._arrowType.FindById<ControlNode> ("tooltip");
			this._arrow = this._arrowType.FindById<ControlNode> ("arrow");
			this._txtPressIsland = this._tooltip.FindById<MultilineBitmapTextNode> ("txtPressIsland");
			// The base initialisation runs only after every field here has been assigned.
			base.InitializeComponents ();
		}
	}
}
