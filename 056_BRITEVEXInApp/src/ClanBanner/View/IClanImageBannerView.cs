/*
 * Contract the banner presenter uses to reach the view's node and to set its background image URL.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.InApp.ClanBanner.View
{
    public interface IClanImageBannerView : IPresenterView, IDisposable
    {
        AbstractNode Content { get; }

        void SetBackgroundImageUrl(string url);
    }
}
