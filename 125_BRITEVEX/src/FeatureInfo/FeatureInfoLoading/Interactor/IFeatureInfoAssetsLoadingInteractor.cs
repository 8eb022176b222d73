/*
 * Loads feature-info assets asynchronously and reports success as a bool. Dynamic loading needs an
 * id and a tag, while static loading needs only a tag; both take a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Interactor {
    public interface IFeatureInfoAssetsLoadingInteractor {
        Task<bool> LoadAssets(string featureInfoId, string dynamicAssetTag, CancellationToken stopToken);

        Task<bool> LoadStaticAssets(string staticAssetsTag, CancellationToken stopToken);
    }
}
