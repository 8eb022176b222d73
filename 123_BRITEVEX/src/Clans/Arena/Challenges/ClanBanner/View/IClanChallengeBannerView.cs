/*
 * View contract for a clan challenge banner: a title, a background image URL, a progress bar value
 * and text, and one of three states, active, expired or completed.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.View
{
    public interface IClanChallengeBannerView : IPresenterView, IDisposable
    {
        AbstractNode Content { get; }
        void SetTitleText(string text);
        void SetBackgroundImageUrl(string url);
        void UpdateProgressBar(float progress);
        void UpdateProgressText(string text);
        void SetActiveState();
        void SetExpiredState();
        void SetCompletedState();
    }
}
