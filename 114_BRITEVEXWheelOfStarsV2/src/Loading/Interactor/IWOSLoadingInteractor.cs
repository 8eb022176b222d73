/*
 * Declares the asynchronous loading steps, each returning Task<bool> and taking a
 * CancellationToken; every step except LoadStaticAssets also takes an int collectionId.
 */
namespace BRITEVEX.WheelOfStarsV2.Loading.Interactor
{
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.WheelOfStarsV2.API.Context;

    internal interface IWOSLoadingInteractor
    {
        Task<bool> LoadStaticAssets(CancellationToken stopToken);

        Task<bool> LoadGameState(int collectionId, CancellationToken stopToken);

        Task<bool> LoadRecoveryState(int collectionId, CancellationToken stopToken);

        Task<bool> LoadDynamicAssets(int collectionId, CancellationToken stopToken);

        Task<bool> InitializeSlotoCards(int collectionId, CancellationToken stopToken);
    }
}
