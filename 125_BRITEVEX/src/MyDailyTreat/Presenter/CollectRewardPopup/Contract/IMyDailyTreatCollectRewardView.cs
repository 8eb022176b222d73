/*
 * Reward collect popup view. It joins the presenter view, the customizable parts, the
 * placeholders, a content view with a Unit result and cancellability. It adds collect and
 * hide-completed events and show, hide, destroy and bonus-type calls.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract
{
	public interface IMyDailyTreatCollectRewardView : IPresenterView, IMyDailyTreatCollectRewardCustomizable, IMyDailyTreatCollectRewardPlaceholders, IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
	{
		event Action CollectClick;
		event Action HideCompleted;

		void Show();

		void SetBonusType(string stateAlias);

		void Hide();

		void Destroy();
	}
}
