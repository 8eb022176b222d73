/*
 * Hands asset lookups to the shared storage; an unknown name gives null, because the storage
 * returns the TryGetValue default.
 */
using BRITEVEX.WhammyMinigame.Game.Service.Storage;

namespace BRITEVEX.WhammyMinigame.Game.Service.Interactor
{
	public class WhammyMinigameBenefitsAssetProvider : IWhammyMinigameBenefitsAssetProvider
	{
	    private readonly IWhammyMinigameBenefitsAssetsStorage _storage;
	
		public WhammyMinigameBenefitsAssetProvider(IWhammyMinigameBenefitsAssetsStorage storage)
		{
			_storage = storage;
		}

		public string GetRewardAssetUrl(string assetName)
	    {
	        return _storage.GetRewardAssetUrl(assetName);
	    }
	}
}
