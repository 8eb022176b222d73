/*
 * Runs a jackpot tutorial tooltip that sits at a given screen position and highlights the jackpot
 * mask's area centered there. SetData writes the position into the view's transform, and
 * HighlightAreas derives the rectangle from it, so the position must be set before highlighting. A
 * fitter picks one of four bound nodes and calls the arrow-direction action at the same index.
 * Tooltip, pointers and arrow direction each change only through events posted to their node's
 * state machine.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow
{
	[SceneResource(@"Saga/OnlyIslandsTutorial/sceneJackpotTooltip.object", ScreenConstructor.Secondary, SceneVersion.V1)]
	public class SagaTutorialJackpotTooltipView : TutorialViewBase, IHighlightedTutorial, IFittedTutorial, ITutorialWithData<Vector2D>
	{
		/// <summary>
		/// Mask texture loaded in the constructor. Its width and height fix the size of the single
		/// highlight rectangle.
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
		public MultilineBitmapTextNode _txtJackpot;
		public BitmapTextNode _txtJpWheel;

		public SagaTutorialJackpotTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(
			rootNode, contentManager)
		{
			_mask = ContentManager.Load<Texture2D>("mask_Jackpot.png");
		}

		/// <summary>
		/// Nodes are resolved parent first: the bounds and arrowType under tutorial, tooltip and
		/// the pointers under arrowType, and both text nodes under tooltip. Moving a lookup above
		/// its parent's would search from an unassigned field.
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
			_txtJackpot = _tooltip.FindById<MultilineBitmapTextNode>("txtJackpot");
			// The second text node is a single-line BitmapTextNode, unlike the multiline one above
			// it.
			_txtJpWheel = _tooltip.FindById<BitmapTextNode>("txtJpWheel");
			// Called last so base initialization sees every field already resolved.
			base.InitializeComponents();
		}

		/// <summary>
		/// Must stay index-aligned with FitterShowPosition. For example, entry 2 (topLeftBounds)
		/// pairs with ArrowType_TopLeft.
		/// </summary>
		public AbstractNode[] FitterBoundNodes =>
			new AbstractNode[] {_bottomLeftBounds, _bottomRightBounds, _topLeftBounds, _topRightBounds};

		public Action[] FitterShowPosition => new Action[]
			{ArrowType_BottomLeft, ArrowType_BottomRight, ArrowType_TopLeft, ArrowType_TopRight};

		/// <summary>
		/// Moves the view to the item's position, which HighlightAreas later reads.
		/// </summary>
		public void SetData(Vector2D itemPosition)
		{
			TransformModel.Position = itemPosition;
		}

		public Texture2D[] HighlightTextures => new Texture2D[] { _mask };

		public Rectangle[] HighlightAreas
		{
			get
			{
				Vector2D position = TransformModel.Position;
				// Subtracts half the mask size on each axis so the rectangle is centered. For
				// example, a 150x150 mask at (100, 80) gives a corner of (25, 5).
				Vector2D pos = new Vector2D(position.X - _mask.Width / 2f, position.Y - _mask.Height / 2f);
				return new[] { new Rectangle(pos, new Size(_mask.Width, _mask.Height)) };
			}
		}

		/// <summary>
		/// Show and Hide post to the tooltip node only and hand back the event's task so callers
		/// can await the transition.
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
		/// Direction events go to arrowType synchronously. The fitter calls these through
		/// FitterShowPosition.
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
		/// The Tooltip and Pointer methods post show, static, hide or empty to one node without
		/// returning a task.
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
		/// One group of four methods exists per pointer corner: tl, tr, br and bl.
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
