/*
 * Factory contract that asynchronously produces one tile view per size, standard, large or small,
 * each cancellable through a token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoStore.View.Tiles;

namespace BRITEVEX.SlotoStore.View.Scroll.Factory
{
    public interface ISlotoStoreScrollContentFactory
    {
        Task<SlotoStoreTile> GetStandardOptionView(CancellationToken cancellationToken);
        Task<SlotoStoreLargeTile> GetLargeOptionView(CancellationToken cancellationToken);
        Task<SlotoStoreSmallTile> GetSmallOptionView(CancellationToken cancellationToken);
    }
}
