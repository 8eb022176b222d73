/*
 * Binds the exit scene's two image nodes and its button. It reports a press of the button to the
 * base class as a click on this view's step. It lets a caller apply a custom image stream to both
 * image nodes.
 */
using ContentSystem.Scenes;
using System.IO;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View.Customization;

namespace BRITEVEX.Saga.View.Island
{
	[SceneResource("Saga/Island/sceneExit.object", ScreenConstructor.Scene, SceneVersion.Actual)]
	public class SagaIslandExitView : SagaIslandStepViewBase
	{
		/// <summary>
		/// Built fresh on each read, so the exit button is the only clickable node this view
		/// reports.
		/// </summary>
		public override AbstractNode[] ClickableObjects => new AbstractNode[] { _exitBtn};

		/// <summary>
		/// The body needs _exitBtn already set by InitializeComponents; subscribing on a null field
		/// would throw.
		/// </summary>
		public SagaIslandExitView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_exitBtn.Clicked += OnExitBtnClicked;
		}

		private void OnExitBtnClicked()
		{
			StepClicked(_stepId);
		}

		public override void CustomizeGraphicAssets(Stream stream)
		{
			// One stream is applied to both the static and the dynamic exit node in a single call.
			stream.HandleCustomImage(_staticExit, _dynamicExit);
		}
		public ControlNode _staticExit;
		public ControlNode _dynamicExit;
		public ButtonNode _exitBtn;

		public void ExitBtn_Up() => _exitBtn.PostStateMachineEvent("up");

		protected override void InitializeComponents()
		{
			_staticExit = _sceneObject.FindById<ControlNode>("staticExit");
			_dynamicExit = _sceneObject.FindById<ControlNode>("dynamicExit");
			_exitBtn = _sceneObject.FindById<ButtonNode>("exitBtn");
			// Runs after the three lookups, so base initialization sees the fields already set.
			base.InitializeComponents();
		}
	}
}
