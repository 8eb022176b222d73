/*
 * Declares an asynchronous command that takes GameFeature values and completes with a GameFeature
 * array.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Segmentation.API.Commands
{
    public interface IGetSegmentIdsCommand
    {
        Task<GameFeature[]> Execute(IEnumerable<GameFeature> segmentIds);
    }
}
