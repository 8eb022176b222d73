/*
 * Shows the lock or completion state of a step through a single state machine node, which starts
 * in its default state at construction. The Show... methods map calls onto events: ShowLocked to
 * locked, ShowCompleted to completed, ShowUnlockedAnimation to lockedAnim and
 * ShowCompletedAnimation to completedAnim. AddViewToContainer places the loaded scene object
 * inside a container supplied by the caller.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface.Step;

namespace BRITEVEX.Saga.View.Island
{
	[SceneResource("Saga/Island/sceneStepStatus.object", ScreenConstructor.Modal)]
	public class SagaIslandStepStatusView : SagaViewBase, ISagaStepStatusView
	{
		public ControlNode _stepStatus;

		/// <summary>
		/// Posting default here requires InitializeComponents to have bound _stepStatus before the
		/// body runs.
		/// </summary>
		public SagaIslandStepStatusView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			StepStatus_Default();
		}

		public void AddViewToContainer(ContainerNode containerNode)
		{
			containerNode.AddChild(_sceneObject);
		}

		public void ShowLocked()
		{
			StepStatus_Locked();
		}

		public void ShowCompleted()
		{
			StepStatus_Completed();
		}

		public void ShowUnlockedAnimation()
		{
			StepStatus_LockedAnim();
		}

		public void ShowCompletedAnimation()
		{
			StepStatus_CompletedAnim();
		}

		public void StepStatus_Default()
		{
			_stepStatus.PostStateMachineEvent("default");
		}

		public void StepStatus_CompletedAnim()
		{
			_stepStatus.PostStateMachineEvent("completedAnim");
		}

		public void StepStatus_Completed()
		{
			_stepStatus.PostStateMachineEvent("completed");
		}

		public void StepStatus_Locked()
		{
			_stepStatus.PostStateMachineEvent("locked");
		}

		public void StepStatus_LockedAnim()
		{
			_stepStatus.PostStateMachineEvent("lockedAnim");
		}

		protected override void InitializeComponents()
		{
			_stepStatus = _sceneObject.FindById<ControlNode>("stepStatus");
			base.InitializeComponents();
		}
	}
}
