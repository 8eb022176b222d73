/*
 * Write side of mascot storage: replaces the info, stores asset text by key, records bought extend
 * items, and holds a cache token.
 */
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    internal interface IClansMascotStorageMutable
    {
        void UpdateClansMascotInfo(ClansMascotInfoModel infoModel);
        void UpdateClansMascotAssets(string key, string text);
        void AddBoughtExtendItem(string extendItemId, string clanId);
        string CacheToken { get; set; }
    }
}
