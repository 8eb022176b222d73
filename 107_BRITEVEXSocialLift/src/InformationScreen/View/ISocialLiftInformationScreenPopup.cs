/*
 * Paged information popup: back and next clicks are raised as events, and the caller shows a page
 * by its index.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.SocialLift.InformationScreen.View
{
    public interface ISocialLiftInformationScreenPopup : IPresenterView, IDisposable
    {
        event Action BackClicked;

        event Action NextClicked;

        void ShowPageByNumber(int pageIndex);
    }
}
