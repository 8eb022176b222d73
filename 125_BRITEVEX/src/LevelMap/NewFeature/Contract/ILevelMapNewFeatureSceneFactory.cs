/*
 * Creates the new feature popup view asynchronously, given a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelMap.NewFeature.Contract
{
    public interface ILevelMapNewFeatureSceneFactory
    {
        Task<ILevelMapNewFeatureView> CreatePopup(CancellationToken token);
    }
}
