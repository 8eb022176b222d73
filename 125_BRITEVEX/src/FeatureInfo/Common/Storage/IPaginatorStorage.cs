/*
 * Stores paging state: a current page that callers can only read, which changes through
 * UpdateCurrentPageIndex, and a settable page count.
 */
using SF.Common;

namespace BRITEVEX.FeatureInfo.Common.Storage {
    public interface IPaginatorStorage {
        IReadOnlyProperty<int> Page { get; }

        int MaxPages { get; set; }

        void UpdateCurrentPageIndex(int page);
    }
}
