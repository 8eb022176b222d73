/*
 * Holds the shared state of a feature info screen: page URLs, a video URL, the page count and the
 * current page index. One object can serve the paginator, content and video storage roles, so the
 * loader's writes are what the main screen reads.
 */
using System.Collections.Generic;

using SF.Common;

namespace BRITEVEX.FeatureInfo.Common.Storage
{
    public class FeatureInfoStorage : IPaginatorStorage, IContentStorage, IVideoContentStorage
    {
        public int MaxPages { get; set; }
        public string VideoUrl { get; set; }
        
        private readonly ReactiveProperty<int> _page;
        public IReadOnlyProperty<int> Page => _page;

        public IList<string> Content { get; set; }

        public FeatureInfoStorage()
        {
            _page = new ReactiveProperty<int>(0);
            Content = new List<string>();
        }
        
        /// <summary>
        /// Stores the index with no range check, so an index past Content makes GetContent return
        /// null.
        /// </summary>
        public void UpdateCurrentPageIndex(int page)
        {
            _page.Set(page);
        }
    }
}
