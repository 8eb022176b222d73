/*
 * Declares a write side that sets storage state from a Dictionary of tournament info models keyed
 * by string.
 */
using System.Collections.Generic;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface IClansTournamentStorageStateMutable
    {
        void SetState(Dictionary<string, ClansTournamentInfoModel> infoModels);
    }
}
