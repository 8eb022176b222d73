/*
 * Drives a tutorial tooltip scene that points at a spot on screen and highlights a mask-sized area
 * around it. SetData moves the view's transform to the target, and HighlightAreas reads that same
 * position back to center the mask rectangle, so SetData has to run before the highlight is
 * queried. The fitter members pair four bound nodes with four arrow-direction actions by index.
 * Every visual change is an event posted to a node's state machine.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;
using ContentSystem.Scenes;
using Monosyne.Graphics;

namespace BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow
{
	[SceneResource(@"Saga/OnlyIslandsTutorial/sceneGateStep.object", ScreenConstructor.Secondary, SceneVersion.V1)]
	public class SagaTutorialGateTooltipView : TutorialViewBase, IHighlightedTutorial, IFittedTutorial, ITutorialWithData<Vector2D>
	{
		/// <summary>
		/// Mask image whose pixel size sets the highlight rectangle. It is loaded once in the
		/// constructor and used by both HighlightTextures and HighlightAreas.
		/// </summary>
		readonly Texture2D _mask;

		public WidgetNode _tutorial;
		public ControlNode _bottomLeftBounds;
		public ControlNode _topRightBounds;
		public ControlNode _topLeftBounds;
		public ControlNode _bottomRightBounds;
		public ControlNode _arrowType;
		public ControlNode _tooltip;
		public ControlNode _pointer_tl;
		public ControlNode _pointer_tr;
		public ControlNode _pointer_br;
		public ControlNode _pointer_bl;
		public MultilineBitmapTextNode _txtUnlockGame;

		public SagaTutorialGateTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(
			rootNode, contentManager)
		{
			_mask = ContentManager.Load<Texture2D>("mask_machine.png");
		}

		/// <summary>
		/// Lookup order matters: the bounds and arrowType are searched under the tutorial widget,
		/// tooltip and the four pointers under arrowType, and the text under tooltip, so each
		/// parent field must be assigned before its children are looked up.
		/// </summary>
		protected override void InitializeComponents()
		{
			_tutorial = _sceneObject.FindById<WidgetNode>("tutorial");
			_bottomLeftBounds = _tutorial.FindById<ControlNode>("bottomLeftBounds");
			_topRightBounds = _tutorial.FindById<ControlNode>("topRightBounds");
			_topLeftBounds = _tutorial.FindById<ControlNode>("topLeftBounds");
			_bottomRightBounds = _tutorial.FindById<ControlNode>("bottomRightBounds");
			_arrowType = _tutorial.FindById<ControlNode>("arrowType");
			_tooltip = _arrowType.FindById<ControlNode>("tooltip");
			_pointer_tl = _arrowType.FindById<ControlNode>("pointer_tl");
			_pointer_tr = _arrowType.FindById<ControlNode>("pointer_tr");
			_pointer_br = _arrowType.FindById<ControlNode>("pointer_br");
			_pointer_bl = _arrowType.FindById<ControlNode>("pointer_bl");
			_txtUnlockGame = _tooltip.FindById<MultilineBitmapTextNode>("txtUnlockGame");
			// Base initialization runs only after every node field has been assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// Parallel to FitterShowPosition: index 0 is bottom-left, 1 bottom-right, 2 top-left and 3
		/// top-right. Reordering one array without the other would pair a bound with the wrong
		/// arrow direction. Both getters build a new array on each read.
		/// </summary>
		public AbstractNode[] FitterBoundNodes =>
			new AbstractNode[] {_bottomLeftBounds, _bottomRightBounds, _topLeftBounds, _topRightBounds};

		public Action[] FitterShowPosition => new Action[]
			{ArrowType_BottomLeft, ArrowType_BottomRight, ArrowType_TopLeft, ArrowType_TopRight};

		/// <summary>
		/// Places the whole view at the target item's position. This is the only member here that
		/// writes TransformModel.Position.
		/// </summary>
		public void SetData(Vector2D itemPosition)
		{
			TransformModel.Position = itemPosition;
		}

		public Texture2D[] HighlightTextures => new Texture2D[] {_mask};

		public Rectangle[] HighlightAreas
		{
			get
			{
				Vector2D position = TransformModel.Position;
				// Centers the mask on the position. For example, a 200x100 mask at (400, 300)
				// gives a corner of (300, 250). Dividing by 2f keeps the half pixel for odd sizes.
				Vector2D pos = new Vector2D(position.X - _mask.Width / 2f, position.Y - _mask.Height / 2f);
				return new[] {new Rectangle(pos, new Size(_mask.Width, _mask.Height))};
			}
		}

		/// <summary>
		/// Show and Hide drive only the tooltip node and return the posted event's task. The
		/// pointers and the arrow direction stay as they were.
		/// </summary>
		public override Task Show()
		{
			return _tooltip.PostStateMachineEventAsync("show");
		}

		public override Task Hide()
		{
			return _tooltip.PostStateMachineEventAsync("hide");
		}

		/// <summary>
		/// Each ArrowType method posts a direction event synchronously to arrowType, the parent of
		/// the tooltip and pointers, and these are the actions the fitter invokes.
		/// </summary>
		public void ArrowType_TopLeft()
		{
			_arrowType.PostStateMachineEvent("topLeft");
		}

		public void ArrowType_TopRight()
		{
			_arrowType.PostStateMachineEvent("topRight");
		}

		public void ArrowType_BottomRight()
		{
			_arrowType.PostStateMachineEvent("bottomRight");
		}

		public void ArrowType_BottomLeft()
		{
			_arrowType.PostStateMachineEvent("bottomLeft");
		}

		/// <summary>
		/// The remaining methods post one of four events (show, static, hide or empty) straight to
		/// the tooltip or to one pointer, without returning a task as Show and Hide do.
		/// </summary>
		public void Tooltip_Show()
		{
			_tooltip.PostStateMachineEvent("show");
		}

		public void Tooltip_Static()
		{
			_tooltip.PostStateMachineEvent("static");
		}

		public void Tooltip_Hide()
		{
			_tooltip.PostStateMachineEvent("hide");
		}

		public void Tooltip_Empty()
		{
			_tooltip.PostStateMachineEvent("empty");
		}

		/// <summary>
		/// Pointer methods are grouped by the corner suffix of their node, tl, tr, br and bl, and
		/// each group offers the same four events.
		/// </summary>
		public void Pointer_tl_Show()
		{
			_pointer_tl.PostStateMachineEvent("show");
		}

		public void Pointer_tl_Static()
		{
			_pointer_tl.PostStateMachineEvent("static");
		}

		public void Pointer_tl_Hide()
		{
			_pointer_tl.PostStateMachineEvent("hide");
		}

		public void Pointer_tl_Empty()
		{
			_pointer_tl.PostStateMachineEvent("empty");
		}

		public void Pointer_tr_Show()
		{
			_pointer_tr.PostStateMachineEvent("show");
		}

		public void Pointer_tr_Static()
		{
			_pointer_tr.PostStateMachineEvent("static");
		}

		public void Pointer_tr_Hide()
		{
			_pointer_tr.PostStateMachineEvent("hide");
		}

		public void Pointer_tr_Empty()
		{
			_pointer_tr.PostStateMachineEvent("empty");
		}

		public void Pointer_br_Show()
		{
			_pointer_br.PostStateMachineEvent("show");
		}

		public void Pointer_br_Static()
		{
			_pointer_br.PostStateMachineEvent("static");
		}

		public void Pointer_br_Hide()
		{
			_pointer_br.PostStateMachineEvent("hide");
		}

		public void Pointer_br_Empty()
		{
			_pointer_br.PostStateMachineEvent("empty");
		}

		public void Pointer_bl_Show()
		{
			_pointer_bl.PostStateMachineEvent("show");
		}

		public void Pointer_bl_Static()
		{
			_pointer_bl.PostStateMachineEvent("static");
		}

		public void Pointer_bl_Hide()
		{
			_pointer_bl.PostStateMachineEvent("hide");
		}

		public void Pointer_bl_Empty()
		{
			_pointer_bl.PostStateMachineEvent("empty");
		}
	}
}
