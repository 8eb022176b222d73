/*
 * Wraps the tiled map background scene so callers can resize the tile area and shift it sideways.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.World
{
	[SceneResource("Saga/World/sceneSagaMapBackground.object", ScreenConstructor.Base, SceneVersion.Version3)]
	public class SagaWorldBackground : UIControlV3
	{
		public ControlNode _tiledBackground;
		public TileNode _tiledObject;

		public SagaWorldBackground(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			Id = "SagaWorldBackground";
		}

		public void SetSize(int width, int height)
		{
			_tiledObject.TileRenderer.Size = new Size(width, height);
		}

		public void SetOffsetX( int offsetX)
		{
			// The renderer offset takes the magnitude, while the node moves by the signed value.
			// Because of +=, repeated calls add up: -200 sets offset (200, 0) and lowers PositionX
			// by 200.
			_tiledObject.TileRenderer.Offset = new Vector2D(Math.Abs(offsetX), 0);
			_tiledObject.TransformModel.PositionX += offsetX;
		}

		protected override void InitializeComponents()
		{
			// _tiledObject is searched under _tiledBackground, so the background node must be
			// resolved first.
			_tiledBackground = _sceneObject.FindById<ControlNode>("tiledBackground");
			_tiledObject = _tiledBackground.FindById<TileNode>("tiledObject");
			base.InitializeComponents();
		}
	}
}
