/*
 * Wraps the paginator storage with page queries and a setter, and forwards storage page changes as
 * PageChanged. Dispose removes the subscription made in the constructor.
 */
using System;

using BRITEVEX.FeatureInfo.Common.Storage;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor
{
    public class PaginatorInteractor: IPaginatorInteractor, IDisposable
    {
        public event Action<int> PageChanged = _ => {};

        private readonly IPaginatorStorage _paginatorStorage;

        public PaginatorInteractor(IPaginatorStorage paginatorStorage)
        {
            _paginatorStorage = paginatorStorage;
            _paginatorStorage.Page.ValueChanged += OnPageChange;
        }

        private void OnPageChange(int page)
        {
            PageChanged.Invoke(page);
        }

        public int GetCurrentPage()
        {
            return _paginatorStorage.Page.Value;
        }

        public int GetPageAmount()
        {
            return _paginatorStorage.MaxPages;
        }

        public void SetPage(int pageIndex)
        {
            _paginatorStorage.UpdateCurrentPageIndex(pageIndex);
        }

        /// <summary>
        /// Valid indices run from 0 to the page count minus one. With 3 pages, -1 and 3 are
        /// rejected.
        /// </summary>
        public bool IsPageValid(int pageIndex)
        {
            return pageIndex >= 0 && pageIndex < GetPageAmount();
        }

        public bool OnFirstPage()
        {
            return GetCurrentPage() == 0;
        }

        /// <summary>
        /// With 3 pages the last index is 2. With 0 pages this compares against -1, so it is false
        /// at page 0.
        /// </summary>
        public bool OnLastPage()
        {
            return GetCurrentPage() == GetPageAmount() - 1;
        }

        public void Dispose()
        {
            _paginatorStorage.Page.ValueChanged -= OnPageChange;
        }
    }
}
