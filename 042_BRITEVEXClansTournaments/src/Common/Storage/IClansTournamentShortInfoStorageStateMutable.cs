/*
 * Declares the write side of short info storage. It takes a Dictionary of short info models keyed
 * by string.
 */
using System.Collections.Generic;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface IClansTournamentShortInfoStorageStateMutable
    {
        void SetState(Dictionary<string, ClansTournamentsShortInfoModel> shortModels);
    }
}
