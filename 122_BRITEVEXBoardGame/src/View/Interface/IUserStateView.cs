/*
 * Views for progress and remaining time, combined into a user state view. That view also shows
 * moves left against a maximum, optionally with a notification, and starts or stops a finish
 * animation.
 */
using System;

namespace BRITEVEX.BoardGame.View.Interface
{
	public interface IProgressable
	{
		void SetProgress(double progress);
	}
	
	public interface IExpirable
	{
		void UpdateTimer(TimeSpan timeLeft);
	}
	
	public interface IUserStateView : IProgressable, IExpirable
	{
		event System.Action ViewClicked;
		void SetMovesLeft(int moves, int maxMoves, bool withNotification = false);

		void ShowFinishAnimation();

		void StopFinishAnimation();
	}
}
