using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.View
{
    /// <summary>
    /// View for the default clan banner, which has only a background image.
    /// </summary>
    public interface IClanDefaultBannerView : IPresenterView, IDisposable
    {
        AbstractNode Content { get; }

        void SetBackgroundImageUrl(string url);
    }
}
