using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Saga.Tutorial.View
{
	/// <summary>
	/// One view class for two scenes: the new-games text and the new-islands text. NewMachines and
	/// NewIslands are the indexes into this list, so the order here must not change.
	/// </summary>
	[MultiSceneResource(
		"Saga/Tutorial/sceneNewGamesText.object",
		"Saga/Tutorial/sceneNewIslandsText.object")]
	[SceneResource("Saga/Tutorial/sceneNewGamesText.object")]
	public class SagaTutorialBranchingTextView : UIControlV3
	{
		public const int NewMachines = 0;
		public const int NewIslands = 1;

		public SagaTutorialBranchingTextView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		#region Auto-generated
		#region SceneAccess

		/*
		Auto-generated accessors for sceneNewGamesText.scene

		AssetID : Saga/Tutorial/sceneNewGamesText.object
		*/

		/// <summary>
		/// Shows the element named 'tooltip'
		/// </summary>
		public void Tooltip_Show()
		{
			_tooltip.PostStateMachineEvent("show");
		}

		/// <summary>
		/// Shows the element named 'tooltip'
		/// </summary>
		public void Tooltip_Static()
		{
			_tooltip.PostStateMachineEvent("static");
		}

		/// <summary>
		/// Hides the element named 'tooltip'
		/// </summary>
		public void Tooltip_Hide()
		{
			_tooltip.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// Performs actions specified for state 'empty'
		/// </summary>
		public void Tooltip_Empty()
		{
			_tooltip.PostStateMachineEvent("empty");
		}

		#endregion // SceneAccess

		#region Component Loading

		public ScreenAlignmentNode _tutorial;
		public ControlNode _tooltip;
		public MultilineBitmapTextNode _txtNewGames;

		protected override void InitializeComponents()
		{
			_tutorial = _sceneObject.FindById<ScreenAlignmentNode>("tutorial");
			_tooltip = _tutorial.FindById<ControlNode>("tooltip");
			_txtNewGames = _tooltip.FindById<MultilineBitmapTextNode>("txtNewGames");
			base.InitializeComponents();
		}

		#endregion // Component Loading
		#endregion // Auto-generated
	}
}
