/*
 * Queue-like store of bonus game data: check HasBonusGames, dequeue the next entry, or fetch one
 * by game type.
 */
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Contracts
{
    public interface IBonusGameStorage
    {
        bool HasBonusGames { get; }
        BonusGameData DequeueBonusGameData();
        BonusGameData GetByGameType(string gametype);
    }
}
