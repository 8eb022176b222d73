/*
 * Converts an ask response into a WallTradeFeatureAskModel. A null response throws
 * InvalidResponseException; the two ask error codes map to shared error instances before Data is
 * read; a null Data yields the Empty model; otherwise timeToNextAskMs is added to the current UTC
 * time, e.g. 30000 gives now plus 30 seconds.
 */
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using SF.Common.Time;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Wall.WallTrade.Model.Ask.Dto;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.Wall.WallTrade.Model.Ask
{
    public class WallTradeFeatureAskModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallTradeFeatureAskModelBuilder");
        private readonly IDateTimeService _dateTimeService;
        public WallTradeFeatureAskModelBuilder(IDateTimeService dateTimeService)
        {
            _dateTimeService = dateTimeService;
        }
        
        public WallTradeFeatureAskModel Build(UniformResponse<WallTradeFeatureAskResponseDto> responseDto)
        {
            if (responseDto == null)
            {
                string dtoErrMsg = "dto is null";
                Log.Error(dtoErrMsg);
                throw new InvalidResponseException(dtoErrMsg);
            }

			// Other error codes fall through and are treated like success whenever Data is
			// present.
			long errorCode = responseDto.ErrorCode;
			if (errorCode == WallTradeResponseErrorCode.UserNotInWall)
				return WallTradeFeatureAskModel.UserNotInClanError;
			if (errorCode == WallTradeResponseErrorCode.CoolDownIsActive)
				return WallTradeFeatureAskModel.CoolDownIsActiveError;

			if (responseDto.Data == null)
			{
				Log.Error("responseDto.Data is null.");
				return WallTradeFeatureAskModel.Empty;
			}
			
            return new WallTradeFeatureAskModel(
                _dateTimeService.UtcNow().AddMilliseconds(responseDto.Data.timeToNextAskMs));
        }
    }
}
