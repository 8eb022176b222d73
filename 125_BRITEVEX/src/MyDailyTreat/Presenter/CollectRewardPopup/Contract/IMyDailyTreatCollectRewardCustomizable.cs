/*
 * Parts a reward popup exposes for customizing: amount and timer text setters, two amount text
 * nodes, the timer container and a plural text resolver.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract
{
	public interface IMyDailyTreatCollectRewardCustomizable
	{
		void SetAmount(string txt);

		void SetTimerText(string txt);

		BitmapTextNode AmountSlotoClubPoints { get; }

		BitmapTextNode AmountDashPoints { get; }

		ControlNode TimerContainer { get; }

		IPluralTextResolver TextResolver { get; }
	}
}
