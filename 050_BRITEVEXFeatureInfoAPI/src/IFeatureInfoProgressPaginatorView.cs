/*
 * Paginator view contract: the page count is set asynchronously and can be cancelled, while the
 * current page is set synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureInfo.API
{
    public interface IFeatureInfoProgressPaginatorView
    {
        Task SetPageCount(int count, CancellationToken token);

        void SetPage(int page);

        event Action<int> ChangePageClicked;
    }
}
