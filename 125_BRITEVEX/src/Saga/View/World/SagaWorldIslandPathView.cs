/*
 * Draws one navigation line between islands as a tiled sprite under the scene's background node.
 * The caller rotates it and stretches it.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.World
{
	[SceneResource("Saga/World/sceneNavigationLine.object", ScreenConstructor.Base, SceneVersion.Version3)]
	public class SagaWorldIslandPathView : UIControlV3, ISagaWorldIslandPathView
	{
		public event Action Disposing = delegate { };

		public ControlNode _navigationBackground;
		public TileNode _navigationLine;
		public SagaWorldIslandPathView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			Id = "SagaWorldIslandPathView";
		}

		/// <summary>
		/// Disposing fires only on explicit disposal, before the base control tears down.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Disposing();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Takes radians and stores degrees, so Math.PI / 2 sets a 90 degree rotation.
		/// </summary>
		public void SetAngle(float angle)
		{
			_navigationLine.TransformModel.Angle = MathHelper.ToDegrees(angle);
		}

		/// <summary>
		/// Only the sprite width changes; the height stays as the scene defines it.
		/// </summary>
		public void SetLength(int length)
		{
			_navigationLine.SpriteRenderer.Size.Width = length;
		}

		protected override void InitializeComponents()
		{
			_navigationBackground = _sceneObject.FindById<ControlNode>("navigationBackground");
			_navigationLine = _navigationBackground.FindById<TileNode>("navigationLine");
			base.InitializeComponents();
		}
	}
}
