/*
 * Defines string names for Saga event-bus messages: one internal topic plus events for animations
 * of task panels and widgets starting, finishing or being canceled, the world map opening, and a
 * widget opening in a simple machine.
 */
namespace BRITEVEX.Saga.EventBus
{
	public class SagaEventBus
	{
		public const string SagaTopicInternal = "SagaTopicInternal";
		/// <summary>
		/// The Complete* constant names differ from their values, which begin with Update; anything
		/// that matches on the raw string sees the value.
		/// </summary>
		public const string CompleteTaskPanelAnimationStarted = "UpdatePanelAnimationStarted";
		public const string CompleteTaskPanelAnimationFinished = "UpdatePanelAnimationFinished";
		public const string CompleteTaskPanelAnimationCanceled = "UpdatePanelAnimationCanceled";
		public const string CompleteTaskWidgetAnimationStarted = "UpdateWidgetAnimationStarted";
		public const string CompleteTaskWidgetAnimationFinished = "UpdateWidgetAnimationFinished";
		public const string CompleteTaskWidgetAnimationCanceled = "UpdateWidgetAnimationCanceled";
		public const string WorldMapOpened = "WorldMapOpened";
		public const string WidgetOpenedInSimpleMachine = "WidgetOpenedInSimpleMachine";
	}
}
