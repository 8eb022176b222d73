/*
 * Returns the content for the current page index. It raises OnRefreshNeeded whenever the shared
 * page index changes, so a presenter can redraw.
 */
using System;

using BRITEVEX.FeatureInfo.Common.Storage;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor
{
    public class FeatureInfoContentInteractor: IFeatureInfoContentInteractor
    {
        /// <summary>
        /// Starts with an empty handler, so Invoke needs no null check.
        /// </summary>
        public event Action OnRefreshNeeded = () => {};
        
        private IContentStorage _contentStorage;
        private IPaginatorStorage _paginatorStorageMutable;

        public FeatureInfoContentInteractor(IContentStorage contentStorage, IPaginatorStorage paginatorStorageMutable)
        {
            _contentStorage = contentStorage;
            _paginatorStorageMutable = paginatorStorageMutable;
            _paginatorStorageMutable.Page.ValueChanged += OnContentShouldBeRefreshed;
        }

        private void OnContentShouldBeRefreshed(int contentIndex)
        {
            OnRefreshNeeded.Invoke();
        }

        /// <summary>
        /// Returns null when the index is past the list, which includes the time before loading
        /// fills it. Example: with 3 URLs, page 2 gives the third URL and page 3 gives null.
        /// </summary>
        public string GetContent()
        {
            var currentPage = _paginatorStorageMutable.Page.Value;
            if (currentPage < _contentStorage.Content.Count)
            {
                return _contentStorage.Content[currentPage];
            }
            return null;
        }
    }
}
