/*
 * Contract that the banner presenter fills once with background, title, rank and clan logo,
 * exposing the scene node to display.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ClansTournaments.ClanBanner.View
{
  public interface IClanTournamentBannerView : IPresenterView, IDisposable
  {
    AbstractNode Content { get; }

    void SetBackgroundImageUrl(string bannerImageUrl);

    void SetTitleText(string text);

    void SetRank(int rank);

    void SetClanLogoImageUrl(string url);
  }
}
