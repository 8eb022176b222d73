/*
 * Super free-spins click model that adds, to the base click state, the reward built by the data
 * builder and dispatched by the action builder.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models
{
    public class CubsAndJoeysSuperFsBonusClickModel : MiniGameClickModel
    {
        public readonly BonusFreeSpinsRewardDataDto FreeSpinsRewardDataDto;

        public CubsAndJoeysSuperFsBonusClickModel(MiniGameClickState state, BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto) : base(state)
        {
            FreeSpinsRewardDataDto = freeSpinsRewardDataDto;
        }
    }
}
