/*
 * Paged info popup: adds pages by index with an image stream and adds controls, shows a page by
 * index, and reports swipes with their direction.
 */
using System;
using System.IO;
using Monosyne.Input;
using BRITEVEX.Auctions.View.Popup.Info;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsInfoPopup : IPresenterView
    {
        event Action<SwipeDirection> Swipe;
        
        void AddPage(int page, Stream image);

        void AddControl(AuctionsInfoControl control);

        void ShowPage(int currentPage);
    }
}
