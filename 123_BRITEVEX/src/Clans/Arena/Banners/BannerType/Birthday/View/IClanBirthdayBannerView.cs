/*
 * View contract for a clan birthday banner: the presenter sets its background image, clan name and
 * number of years, and reads its content node.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View
{
    public interface IClanBirthdayBannerView : IPresenterView, IDisposable
    {
        AbstractNode Content { get; }
        void SetBackgroundImageUrl(string url);
        void SetClanName(string text);
        void SetBirthdayYears(int years);
    }
}
