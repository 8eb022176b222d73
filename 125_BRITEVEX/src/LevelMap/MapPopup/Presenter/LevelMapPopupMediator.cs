/*
 * Event hub for the popup's parts. Each event starts out with an empty handler, so its Fire method
 * can invoke it without a null check even when nothing has subscribed. Each Fire method raises one
 * event synchronously, passing its argument through.
 */
using System;
using Monosyne;

namespace BRITEVEX.LevelMap.MapPopup.Presenter
{
	public class LevelMapPopupMediator
	{
		public event Action Scroll = () => { };
		public event Action<int> MilestoneActivated = milestoneId => { };
		public event Action AvatarAnimationFinished = () => { };
		public event Action JumpingFinished = () => { };
		public event Action ShowFinishView = () => { };
		public event Action<Vector2D> FinishCollectClicked = coinsRootPoint => { };
		public event Action HideFinishViewCompleted = () => { };
		public event Action FinishRoadRequested = () => { };
		/// <summary>
		/// The exception is passed to handlers as an argument, not thrown; with no subscribers it
		/// is simply dropped.
		/// </summary>
		public event Action<Exception> ExceptionThrown = ex => { };

		public void FireScroll() => Scroll.Invoke();

		public void FireMilestoneActivated(int milestoneLevelId) => MilestoneActivated.Invoke(milestoneLevelId);

		public void FireAvatarAnimationFinished() => AvatarAnimationFinished.Invoke();

		public void FireJumpingFinished() => JumpingFinished.Invoke();

		public void FireShowFinish() => ShowFinishView.Invoke();

		public void FireFinishCollected(Vector2D coinsRootPoint) => FinishCollectClicked.Invoke(coinsRootPoint);
		
		public void FireHideFinishViewCompleted() => HideFinishViewCompleted.Invoke();
		
		/// <summary>
		/// Its name differs from the other Fire methods, but it raises FinishRoadRequested.
		/// </summary>
		public void FinishRoad() => FinishRoadRequested.Invoke();

		public void ThrowException(Exception ex) => ExceptionThrown.Invoke(ex);
	}
}
