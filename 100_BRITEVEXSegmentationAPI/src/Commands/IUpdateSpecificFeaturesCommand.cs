/*
 * Declares an asynchronous command that takes GameFeature segment ids together with string feature
 * ids and completes with no result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Segmentation.API.Commands
{
    public interface IUpdateSpecificFeaturesCommand
    {
        Task Execute(IEnumerable<GameFeature> segmentsIds, IEnumerable<string> featuresIds);
    }
}
