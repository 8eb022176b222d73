/*
 * Adapts the snakes board scene to the shared board popup by locating the background and user-item
 * holder nodes. It exposes them through the overridden properties the base class reads.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.View;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Board/sceneSnlBoard@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class SnakeBoardPopup : BoardPopup
	{
		public WidgetNode _backgroundHolder;
		public ControlNode _userItemHolder;

		public SnakeBoardPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

		protected override WidgetNode BackgroundHolder => _backgroundHolder;
		protected override ControlNode UserItemHolder => _userItemHolder;

		/// <summary>
		/// Both holders are assigned before the base call, so the base finds them already set
		/// through the overridden properties.
		/// </summary>
		protected override void InitializeComponents()
		{
			_backgroundHolder = _sceneObject.FindById<WidgetNode>("BackgroundHolder");
			_userItemHolder = _sceneObject.FindById<ControlNode>("UserItemHolder");

			base.InitializeComponents();
		}
	}
}
