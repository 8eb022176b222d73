/*
 * Disposable progress view that sets or hides cabins by index with a state and reward string,
 * resets, and updates the milestone reward and cabin count texts.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameProgressView : IPresenterView, IDisposable
	{
		void SetProgressCabin(int index, string state, string reward);
		void HideProgressCabin(int index);
		void ProgressReset();
		void HideCurrentMilestoneReward();
		void UpdateCurrentMilestoneReward(int offset, string value);
		void UpdateCabinsAmountIndication(string value);
		void PrepareProgresBeforeAnimation();
	}
}
