/*
 * Click model carrying the respins reward that the data builder creates from the start model; the
 * action builder dispatches it with the BonusGameRespinsGiven event.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models
{
    public class SweetToothFactoryCoinGrabBonusClickModel : MiniGameClickModel
    {
        public SweetToothFactoryCoinGrabBonusClickModel(MiniGameClickState state, BRITEVEX.BonusGame.Common.BonusRespinsRewardDataDto reSpinsRewardDataDto) : base(state)
        {
            this.ReSpinsRewardDataDto = reSpinsRewardDataDto;
        }

        public readonly BRITEVEX.BonusGame.Common.BonusRespinsRewardDataDto ReSpinsRewardDataDto;
    }
}
