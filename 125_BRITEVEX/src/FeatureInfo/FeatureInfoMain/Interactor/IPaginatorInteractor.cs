/*
 * Paging contract that reads the current page and the page count and sets a page index. It offers
 * bound checks for a valid index and for the first and last page, and PageChanged carries an int.
 */
using System;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor {
    public interface IPaginatorInteractor {
        event Action<int> PageChanged;

        int GetCurrentPage();

        int GetPageAmount();

        void SetPage(int pageIndex);

        bool IsPageValid(int pageIndex);

        bool OnFirstPage();

        bool OnLastPage();
    }
}
