/*
 * Shows a clickable tutorial tooltip at a given position, highlighting a mask-sized area around it
 * and reporting touches on its tutorial widget. SetData places the view, and HighlightAreas
 * centers the mask on that same transform position, so SetData precedes any highlight query. The
 * fitter arrays pair four bound nodes with four arrow-direction actions by index. All visuals
 * change through events posted to node state machines.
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
	[SceneResourceAttribute(@"Saga/OnlyIslandsTutorial/sceneNewGameStep.object", ScreenConstructor.Secondary, SceneVersion.V1)]
	public class SagaTutorialNewMachineUnlockedTooltipView : TutorialViewBase, IClickableTutorial, IHighlightedTutorial, IFittedTutorial, ITutorialWithData<Vector2D>
	{
		/// <summary>
		/// Texture whose dimensions set the highlight rectangle, loaded once when the view is
		/// constructed.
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
		public MultilineBitmapTextNode _txtNewGame;
		public BitmapTextNode _txtGoodJob;

		public SagaTutorialNewMachineUnlockedTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_mask = ContentManager.Load<Texture2D>("mask_machine.png");
		}
		
		/// <summary>
		/// Index-aligned with FitterShowPosition (bottom-left, bottom-right, top-left, top-right).
		/// Read before InitializeComponents, both this array and ClickableNodes hold null entries,
		/// because the fields are assigned only there.
		/// </summary>
		public AbstractNode[] FitterBoundNodes => new AbstractNode[] { _bottomLeftBounds, _bottomRightBounds, _topLeftBounds, _topRightBounds };

		public Action[] FitterShowPosition => new Action[] { ArrowType_BottomLeft, ArrowType_BottomRight, ArrowType_TopLeft, ArrowType_TopRight };

		/// <summary>
		/// Sets the view's transform position to the target item, the value HighlightAreas depends
		/// on.
		/// </summary>
		public void SetData(Vector2D itemPosition)
		{
			TransformModel.Position = itemPosition;
		}

		/// <summary>
		/// Declares touch events as the input this tutorial reacts to.
		/// </summary>
		public override Type EventType => typeof(Monosyne.Events.TouchEvent);
		/// <summary>
		/// Lists only the tutorial widget as clickable, so any touch handling is tied to that one
		/// node.
		/// </summary>
		public WidgetNode[] ClickableNodes => new WidgetNode[] { _tutorial };

		public Texture2D[] HighlightTextures => new Texture2D[] {_mask};

		public Rectangle[] HighlightAreas
		{
			get
			{
				Vector2D position = TransformModel.Position;
				// Centers the mask rectangle on the position. For example, a 120x80 mask at (60,
				// 200) yields a corner of (0, 160). The 2f divisor keeps half pixels for odd
				// sizes.
				var pos = new Vector2D(position.X - _mask.Width / 2f, position.Y - _mask.Height / 2f);
				return new[] { new Rectangle(pos, new Size(_mask.Width, _mask.Height)) };
			}
		}

		/// <summary>
		/// Show and Hide affect the tooltip node alone and return its event task, leaving the
		/// pointers and the arrow direction unchanged.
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
		/// Posts direction events to arrowType without waiting. These four are the actions the
		/// fitter chooses between.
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
		/// The Tooltip and Pointer methods post one of show, static, hide or empty directly to a
		/// single node and do not return a task.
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
		/// Pointer methods come in four-event groups for the tl, tr, br and bl nodes.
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

		/// <summary>
		/// Declared last, yet it must run before any fitter, click or highlight member is used.
		/// Lookups go parent first: bounds and arrowType under tutorial, tooltip and the pointers
		/// under arrowType, and both text nodes under tooltip.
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
			_txtNewGame = _tooltip.FindById<MultilineBitmapTextNode>("txtNewGame");
			_txtGoodJob = _tooltip.FindById<BitmapTextNode>("txtGoodJob");
			// Base initialization follows only once every field is resolved.
			base.InitializeComponents();
		}
	}
}
