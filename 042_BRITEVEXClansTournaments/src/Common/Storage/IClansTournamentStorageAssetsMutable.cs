/*
 * Declares a write side for assets that takes a string-to-string Dictionary.
 */
using System.Collections.Generic;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface IClansTournamentStorageAssetsMutable
    {
        void UpdateAssets(Dictionary<string, string> assets);
    }
}
