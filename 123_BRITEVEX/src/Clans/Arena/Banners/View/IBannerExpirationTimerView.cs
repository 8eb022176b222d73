/*
 * View contract for a banner countdown: it can be shown or hidden, takes the remaining time as
 * text, and offers a plural resolver for wording.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.View
{
    public interface IBannerExpirationTimerView : IPresenterView
    {
        void Show();
        void Hide();
        void UpdateText(string timeToEnd);
        IPluralTextResolver TimerTextResolver { get; }
    }
}
