/*
 * Declares the conversion from each communal jackpot DTO into its model. Mini-game info also takes
 * the fetched bundle models and the requested bundle IDs, so that its wedges can be matched to
 * bundles.
 */
using System.Collections.Generic;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.Dto;

namespace BRITEVEX.CommunalJackpot.Builder
{
    public interface ICommunalJackpotModelsBuilder
    {
        CommunalJackpotInfoModel BuildJackpotInfo(CommunalJackpotInfoDto jackpotInfoDto);

        CommunalJackpotMiniGameInfoModel BuildMiniGameInfo
            (CommunalJackpotMiniGameInfoDto miniGameInfoDto, BundleModel[] bundles, List<string> bundlesIds);
        
        CommunalJackpotMiniGameResultModel BuildMiniGameResultInfo(CommunalJackpotMiniGameResultDto miniGameResultInfoDto);
        
        CommunalJackpotMiniGameRewardModel BuildMiniGameRewardInfo(CommunalJackpotMiniGameRewardDto data);
    }
}
