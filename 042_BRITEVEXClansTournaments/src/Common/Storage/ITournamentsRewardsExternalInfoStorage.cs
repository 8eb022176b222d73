/*
 * Declares reward reads whose types match the reward write interfaces. It returns bundle models
 * and custom prize images by tournament id, and SKU images as a string-to-string Dictionary.
 */
using System.Collections.Generic;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentsRewardsExternalInfoStorage
    {
        BundleModel[] GetBundleModels(string tournamentId);

        TournamentPrizeAssetsModel[] CustomPrizeImages(string tournamentId);

        Dictionary<string, string> GetSkuImages();
    }
}
