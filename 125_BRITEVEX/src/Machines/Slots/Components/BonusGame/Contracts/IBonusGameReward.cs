/*
 * Applies the reward described by a bonus game's data.
 */
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Contracts
{
    public interface IBonusGameReward
    {
        void DoReward(BonusGameData bonusGameData);
    }
}
