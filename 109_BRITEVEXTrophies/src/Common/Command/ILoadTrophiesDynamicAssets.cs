/*
 * Contract for loading the dynamic assets of one trophy, chosen by trophy index and group, with
 * cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface ILoadTrophiesDynamicAssets
    {
        Task<TrophiesDynamicAssetsModel> Load(int trophyIndex, string group, CancellationToken token);
    }
}
