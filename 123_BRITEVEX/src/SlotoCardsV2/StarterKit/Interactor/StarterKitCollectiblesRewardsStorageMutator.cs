/*
 * Passes writes of the collectibles rewards state, both the current reward amount and the whole
 * rewards model, straight to the mutable storage it is given.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Storage;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
	internal class StarterKitCollectiblesRewardsStorageMutator : IStarterKitCollectiblesRewardsStorageMutator
	{
		private readonly IStarterKitCollectiblesRewardsStorageMutable _storage;

		public StarterKitCollectiblesRewardsStorageMutator(IStarterKitCollectiblesRewardsStorageMutable storage)
		{
			_storage = storage;
		}

		/// <summary>
		/// No range or sign check is made on the amount here; it reaches the storage unchanged.
		/// </summary>
		public void UpdateCurrentRewardAmount(double reward)
		{
			_storage.UpdateCurrentRewardAmount(reward);
		}

		public void UpdateStorage(StarterKitCollectiblesRewardsModel starterKitCollectiblesRewardsModel)
		{
			_storage.UpdateCollectiblesRewardsModel(starterKitCollectiblesRewardsModel);
		}
	}
}
