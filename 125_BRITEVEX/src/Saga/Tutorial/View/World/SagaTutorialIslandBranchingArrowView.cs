/*
 * Controls a tutorial arrow that shows one of four branching directions. InitializeComponents
 * finds the tutorial widget, the direction node under it and the arrow under that. The As* methods
 * forward to the GameType_* methods, which post a direction event to the direction node. The
 * Arrow_* methods post show, static, hide or empty events to the arrow.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace BRITEVEX.Saga.Tutorial.View.World
{
	[SceneResource( "Saga/Tutorial/sceneIslandBranchingStep.object", ScreenConstructor.Specific, SceneVersion.V1)]
	public class SagaTutorialIslandBranchingArrowView : UIControlV3
	{
		public WidgetNode _tutorial;
		public ControlNode _gameType;
		public ControlNode _arrow;

		public WidgetNode TargetBoundsNode
		{
			get
			{
				// Exposes the root tutorial widget, which stays null until InitializeComponents
				// has assigned it.
				return this._tutorial;
			}
		}
		public SagaTutorialIslandBranchingArrowView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base( rootNode, contentManager )
		{
		}

		public void AsLeftToBottom()
		{
			// Each As* method only forwards to the GameType_* method for the same direction.
			GameType_LeftToBottom();
		}
		public void AsLeftToTop()
		{
			GameType_LeftToTop();
		}
		public void AsTopToRight()
		{
			GameType_TopToRight();
		}
		public void AsBottomToRight()
		{
			GameType_BottomToRight();
		}

		public void GameType_LeftToTop()
		{
			_gameType.PostStateMachineEvent( "leftToTop" );
		}

		public void GameType_TopToRight()
		{
			_gameType.PostStateMachineEvent( "topToRight" );
		}

		public void GameType_BottomToRight()
		{
			_gameType.PostStateMachineEvent( "bottomToRight" );
		}

		public void GameType_LeftToBottom()
		{
			_gameType.PostStateMachineEvent( "leftToBottom" );
		}

		public void Arrow_Show()
		{
			_arrow.PostStateMachineEvent( "show" );
		}

		public void Arrow_Static()
		{
			_arrow.PostStateMachineEvent( "static" );
		}

		public void Arrow_Hide()
		{
			_arrow.PostStateMachineEvent( "hide" );
		}

		public void Arrow_Empty()
		{
			_arrow.PostStateMachineEvent( "empty" );
		}

		protected override void InitializeComponents()
		{
			this._tutorial = this._sceneObject.FindById<WidgetNode>( "tutorial" );
			this._gameType = this._tutorial.FindById<ControlNode>( "gameType" );
			// The arrow is searched under the direction node, so the direction node must be looked
			// up first.
			this._arrow = this._gameType.FindById<ControlNode>( "arrow" );
			base.InitializeComponents();
		}
	}
}
