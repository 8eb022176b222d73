/*
 * Read side of mascot storage: the info model for a clan, asset text by key, and an update event
 * carrying a string.
 */
using System;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    public interface IClansMascotStorage
    {
        event Action<string> ModelUpdated;
        ClansMascotInfoModel GetClansMascotInfoModel(string clanId);
        string GetClansMascotAssets(string key);
    }
}
