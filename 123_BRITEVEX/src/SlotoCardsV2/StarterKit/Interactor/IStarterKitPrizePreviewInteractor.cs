/*
 * Prize preview lookups: the big prize image URL by id, collectibles rewards by package id, a card
 * image by card name, and the prize coin amount.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitPrizePreviewInteractor
    {
        string GetPrizeBigImageUrlById(int id);
        IReadOnlyList<StarterKitCollectiblesRewardModel> GetRewardsByPackageId(int packageId);
        string GetCardImageByType(string cardName);
        double GetPrizeCoinsAmount();
    }
}
