/*
 * Shows the shiny bar indication tooltip next to a target rectangle that SetData supplies, with a
 * mask highlight over it. SetData stores the rectangle and scale, then moves the
 * ShinyBarIndication node. HighlightAreas recomputes its position from the same stored values on
 * each read, and both use the geometry in GetTargetPosition and GetRealTargetSize.
 * InitializeComponents must have run first, since positioning reads _pivot and
 * _shinyBarIndication. Show and Hide return the tasks of state machine events posted to
 * ShinyBarIndication.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Model;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.View
{
	[SceneResource(@"SlotoCardsVer2/Popups/Onboarding/sceneShinyBarIndicationOnboardingPopup@.object", ScreenConstructor.Top, SceneVersion.V3)]
	public class SetIndicationStepView : TutorialViewBase, IHighlightedTutorial, ITutorialWithData<SetIndicationStepData>
	{
		#region Constants

		/// <summary>
		/// Fraction of the scaled target width subtracted from the target X.
		/// </summary>
		private const float MarginX = 0.3f;

		#endregion

		#region Fields

		private readonly Texture2D _maskForUseNow;
		private Rectangle _rect;
		private Vector2D _scale;

		#endregion

		#region Properties

		public override Type EventType => typeof(TouchEvent);

		#endregion

		#region Constructors and destructors

		public SetIndicationStepView(ContainerNode rootNode, IHierarchicContentManager contentManager)
				: base(rootNode, contentManager)
		{
			_maskForUseNow = ContentManager.Load<Texture2D>(@"mask_2.png");
		}

		#endregion

		#region Methods

		public void SetData(SetIndicationStepData data)
		{
			_rect = data.Rect;
			_scale = data.Scale;

			// The tooltip is positioned only here, so it moves only when SetData is called again.
			SetupTooltipPosition();
		}

		public override Task Show()
		{
			return _shinyBarIndication.PostStateMachineEventAsync("show");
		}

		public override Task Hide()
		{
			return _shinyBarIndication.PostStateMachineEventAsync("hide");
		}

		/// <summary>
		/// Only wheel events are captured here; move events still reach the base dispatch.
		/// </summary>
		public override void DispatchEvent(Event e)
		{
			if (e is WheelEvent)
			{
				e.Capture(this);
			}
			else
			{
				base.DispatchEvent(e);
			}
		}

		/// <summary>
		/// Offsets the target by the pivot's position relative to ShinyBarIndication, then adds a
		/// quarter of the scaled width and three quarters of the scaled height; with size 100x40,
		/// target (130, 20) and offset (10, 5), the node goes to (120 + 25, 15 + 30) = (145, 45).
		/// </summary>
		private void SetupTooltipPosition()
		{
			Vector2D itemSize = GetRealTargetSize();
			Vector2D target = GetTargetPosition();

			Vector2D bias = _pivot.TransformModel.Position - _shinyBarIndication.TransformModel.Position;
			Vector2D realTarget = target - bias;

			Vector2D targetPosition = new Vector2D(realTarget.X + itemSize.X / 2 - itemSize.X * 0.25f,
					realTarget.Y + itemSize.Y - itemSize.Y * 0.25f);

			_shinyBarIndication.TransformModel.Position = targetPosition;
		}

		private Vector2D GetTargetPosition()
		{
			Vector2D itemSize = GetRealTargetSize();
			// X starts from rect.X multiplied by the scale, and Y is rect.Y multiplied by the scale.
			// Example: X=10, width 100, scale 1 gives 10 + 200 - 50 - 30 = 130.
			return new Vector2D(_rect.X * _scale.X + itemSize.X * 2 - itemSize.X / 2 - itemSize.X * MarginX,
					_rect.Y * _scale.Y);
		}

		private Vector2D GetRealTargetSize()
		{
			return new Vector2D(_rect.Width * _scale.X, _rect.Height * _scale.Y);
		}

		#endregion

		#region Methods

		public void ShinyBarIndication_Empty()
		{
			_shinyBarIndication.PostStateMachineEvent("empty");
		}

		public void ShinyBarIndication_Idle()
		{
			_shinyBarIndication.PostStateMachineEvent("idle");
		}

		public void ShinyBarIndication_Show()
		{
			_shinyBarIndication.PostStateMachineEvent("show");
		}

		public void ShinyBarIndication_Hide()
		{
			_shinyBarIndication.PostStateMachineEvent("hide");
		}

		#endregion

		#region Implementation of IHighlightedTutorial

		/// <summary>
		/// Centers the mask on the target X and on the target Y plus three quarters of the scaled
		/// height, the same vertical offset the tooltip uses; target (130, 20), height 40 and a
		/// 64x64 mask give a rectangle at (98, 18).
		/// </summary>
		public Rectangle[] HighlightAreas
		{
			get
			{
				Vector2D itemSize = GetRealTargetSize();
				Vector2D target = GetTargetPosition();

				Vector2D targetPosition = new Vector2D(target.X - _maskForUseNow.Width / 2.0f,
						target.Y + itemSize.Y - itemSize.Y * 0.25f - _maskForUseNow.Height / 2.0f);
				return new[]
				       {
						       new Rectangle(targetPosition, new Size(_maskForUseNow.Width,
								       _maskForUseNow.Height))
				       };
			}
		}

		public Texture2D[] HighlightTextures => new[] {_maskForUseNow};

		#endregion

		#region Overrides of ViewBase

		protected override void InitializeComponents()
		{
			// _shinyBarIndicatesTxt and _pivot are found inside _shinyBarIndication, and
			// _pressToContinueTxt inside _btn, so those parent nodes must be looked up first.
			_shinyBarIndication = _sceneObject.FindById<ControlNode>("ShinyBarIndication");
			_shinyBarIndicationMaskHolder =
					_sceneObject.FindById<ControlNode>("ShinyBarIndicationMaskHolder");
			_btn = _sceneObject.FindById<ControlNode>("btn");
			_shinyBarIndicatesTxt =
					_shinyBarIndication.FindById<MultilineBitmapTextNode>("shinyBarIndicatesTxt");
			_pivot = _shinyBarIndication.FindById<ContainerNode>("pivot");
			_pressToContinueTxt = _btn.FindById<BitmapTextNode>("pressToContinueTxt");
			base.InitializeComponents();
		}

		#endregion

		#region Fields

		public ControlNode _shinyBarIndication;
		public ControlNode _shinyBarIndicationMaskHolder;
		public ControlNode _btn;
		public MultilineBitmapTextNode _shinyBarIndicatesTxt;
		public ContainerNode _pivot;
		public BitmapTextNode _pressToContinueTxt;

		#endregion
	}
}
