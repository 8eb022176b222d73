/*
 * Shows the album click tutorial scene: a hand pointer and a masked highlight placed over a target
 * rectangle that SetData supplies. SetData stores the rectangle and scale, then moves the pointer
 * container to the target position. HighlightAreas recomputes the same target from the stored
 * values on each read, so the pointer and the highlight share one geometry through
 * GetTargetPosition and GetRealTargetSize. InitializeComponents must have run before SetData,
 * because positioning reads nodes that it looks up. Show and Hide return the tasks of state
 * machine events posted to the ShinyClickInAlbum node.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.View
{
	[SceneResource(@"SlotoCardsVer2/Popups/Onboarding/sceneShinyClickInAlbumOnboardingPopup@.object", ScreenConstructor.Top, SceneVersion.V3)]
	public class SetIconStepView : TutorialViewBase, IHighlightedTutorial, ITutorialWithData<SetIconStepData>
	{
		#region Constants

		/// <summary>
		/// Fraction of the scaled target width that GetTargetPosition takes off the target X.
		/// </summary>
		private const float MarginX = 0.3f;
		private const float MarginY = 0.1f;

		#endregion

		#region Fields

		/// <summary>
		/// Highlight mask texture, loaded once in the constructor; its width and height set the
		/// size of the highlight rectangle.
		/// </summary>
		private readonly Texture2D _maskForUseNow;
		private Rectangle _rect;
		private Vector2D _scale;
		private WidgetNode _touchableSceneObject;

		#endregion

		#region Properties

		public override Type EventType => typeof(UpEvent);

		#endregion

		#region Constructors and destructors

		public SetIconStepView(ContainerNode rootNode, IHierarchicContentManager contentManager)
				: base(rootNode, contentManager)
		{
			_maskForUseNow = ContentManager.Load<Texture2D>(@"mask_3.png");
			_touchableSceneObject = new WidgetNode(_sceneObject.Game, PointerCaptureLayers.Default);
		}

		#endregion

		#region Implementation of IHighlightedTutorial

		/// <summary>
		/// Centers one mask-sized rectangle on the target point; for example, target (160, 140)
		/// with a 64x64 mask gives a rectangle at (128, 108).
		/// </summary>
		public Rectangle[] HighlightAreas
		{
			get
			{
				Vector2D target = GetTargetPosition();
				Vector2D targetPosition = new Vector2D(target.X - _maskForUseNow.Width / 2.0f,
						target.Y - _maskForUseNow.Height / 2.0f);

				return new[]
				       {
						       new Rectangle(targetPosition, new Size(_maskForUseNow.Width,
								       _maskForUseNow.Height))
				       };
			}
		}

		/// <summary>
		/// Centers the hand pointer horizontally on the target and keeps the container's top at the
		/// target Y, then restarts the default pointer animation.
		/// </summary>
		private void SetupPointerPosition()
		{
			Rectangle handPointerRect = _handPointer.BoundingRect;
			Vector2D target = GetTargetPosition();
			Vector2D targetPosition = new Vector2D(target.X - handPointerRect.Width / 2.0f, target.Y);
			_pointerContainer.TransformModel.Position = targetPosition;
			PointerAnimation_Default();
		}

		/// <summary>
		/// X works out to the scaled rect X plus 1.2 scaled widths, and Y to the scaled rect Y plus
		/// half the scaled height; rect (20, 40) sized 50x60 at scale 2 gives X 40 + 200 - 50 - 30
		/// = 160 and Y 80 + 60 = 140.
		/// </summary>
		private Vector2D GetTargetPosition()
		{
			Vector2D itemSize = GetRealTargetSize();
			return new Vector2D(_rect.X * _scale.X + itemSize.X * 2 - itemSize.X / 2 - itemSize.X * MarginX,
					_rect.Y * _scale.Y + itemSize.Y / 2);
		}

		private Vector2D GetRealTargetSize()
		{
			return new Vector2D(_rect.Width * _scale.X, _rect.Height * _scale.Y);
		}

		public Texture2D[] HighlightTextures => new[] {_maskForUseNow};

		#endregion

		#region Implementation of ITutorialWithData<in SetIconStepData>

		public void SetData(SetIconStepData data)
		{
			_rect = data.Rect;
			_scale = data.Scale;

			// The pointer is positioned only here, so a new target needs another SetData call.
			SetupPointerPosition();
		}

		#endregion

		#region Overrides of TutorialViewBase

		public override Task Show()
		{
			return _shinyClickInAlbum.PostStateMachineEventAsync("show");
		}

		public override Task Hide()
		{
			return _shinyClickInAlbum.PostStateMachineEventAsync("hide");
		}

		/// <summary>
		/// This view captures wheel and move events instead of passing them to the base dispatch;
		/// every other event goes to the base.
		/// </summary>
		public override void DispatchEvent(Event e)
		{
			if (e is WheelEvent || e is MoveEvent)
			{
				e.Capture(this);
			}
			else
			{
				base.DispatchEvent(e);
			}
		}

		#endregion

		#region Methods

		public void PointerAnimation_Disable()
		{
			_pointerAnimation.PostStateMachineEvent("disable");
		}

		public void PointerAnimation_Default()
		{
			_pointerAnimation.PostStateMachineEvent("default");
		}

		public void ShinyClickInAlbum_Empty()
		{
			_shinyClickInAlbum.PostStateMachineEvent("empty");
		}

		public void ShinyClickInAlbum_Idle()
		{
			_shinyClickInAlbum.PostStateMachineEvent("idle");
		}

		public void ShinyClickInAlbum_Show()
		{
			_shinyClickInAlbum.PostStateMachineEvent("show");
		}

		public void ShinyClickInAlbum_Hide()
		{
			_shinyClickInAlbum.PostStateMachineEvent("hide");
		}

		#endregion

		#region Overrides of ViewBase

		protected override void InitializeComponents()
		{
			// _handPointer is found inside _pointerContainer, and _pointerAnimation inside
			// _handPointer, so these lookups must keep this order.
			_pointerContainer = _sceneObject.FindById<ControlNode>("pointerContainer");
			_shinyClickInAlbum = _sceneObject.FindById<ControlNode>("ShinyClickInAlbum");
			_btn = _sceneObject.FindById<ControlNode>("btn");
			_handPointer = _pointerContainer.FindById<WidgetNode>("handPointer");
			_holderMask = _pointerContainer.FindById<ControlNode>("holderMask");
			_pressToContinueTxt = _btn.FindById<BitmapTextNode>("pressToContinueTxt");
			_pointerAnimation = _handPointer.FindById<ControlNode>("pointerAnimation");
			base.InitializeComponents();
		}

		#endregion

		#region Fields

		public ControlNode _pointerContainer;
		public ControlNode _shinyClickInAlbum;
		public ControlNode _btn;
		public WidgetNode _handPointer;
		public ControlNode _holderMask;
		public BitmapTextNode _pressToContinueTxt;
		public ControlNode _pointerAnimation;

		#endregion
	}
}
