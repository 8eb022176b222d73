/*
 * Declares one check per communal jackpot DTO type. The models builder calls these before
 * converting and returns an Empty model whenever a check returns false.
 */
using BRITEVEX.CommunalJackpot.Dto;

namespace BRITEVEX.CommunalJackpot.Validator
{
    public interface ICommunalJackpotDataValidator
    {
        bool ValidateJackpotInfo(CommunalJackpotInfoDto jackpotInfoDto);
        bool ValidateMiniGameInfo(CommunalJackpotMiniGameInfoDto miniGameInfoDto);
        bool ValidateMiniGameResultInfo(CommunalJackpotMiniGameResultDto miniGameResultInfoDto);
        bool ValidateMiniGameRewardInfo(CommunalJackpotMiniGameRewardDto data);
    }
}
