/*
 * Holds one card reward: the card name, how many cards and the package it belongs to, all fixed at
 * construction.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.Models
{
	internal class StarterKitCollectiblesRewardModel
	{
		public readonly string CardName;
		public readonly int Count;
		public readonly long PackageId;

		public StarterKitCollectiblesRewardModel(int count, string slotoCardName, long packageId)
		{
			Count = count;
			CardName = slotoCardName;
			PackageId = packageId;
		}
	}
}
