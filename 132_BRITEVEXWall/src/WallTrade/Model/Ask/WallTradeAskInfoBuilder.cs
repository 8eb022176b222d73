/*
 * Turns an array of per-feature ask DTOs into a WallTradeFeatureAskInfoModel for one named
 * feature. BuildWallTradeAskInfo stores the array and name in fields, then VerifyDto checks them
 * and leaves its message in _errorText; on failure that message is logged and an
 * InvalidResponseException is thrown. Relative millisecond offsets become absolute UTC times
 * through the injected date-time service.
 */
using System.Linq;
using ApiCommunication.Exceptions;
using SF.Common.Time;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Wall.WallTrade.Model.Ask.Dto;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.Wall.WallTrade.Model.Ask
{
	public class WallTradeAskInfoBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("WallTradeAskInfoBuilder");

		private readonly IDateTimeService _dateTimeService;
		/// <summary>
		/// Set at the start of each build call and read by VerifyDto, so concurrent calls on one
		/// instance would share it.
		/// </summary>
		private WallTradeFeatureAskInfoDto[] _dto;
		private string _featureName = string.Empty;

		private string _errorText = string.Empty;

		public WallTradeAskInfoBuilder(IDateTimeService dateTimeService)
		{
			_dateTimeService = dateTimeService;
		}

		public WallTradeFeatureAskInfoModel BuildWallTradeAskInfo(WallTradeFeatureAskInfoDto[] dto, string featureName)
		{
			_dto = dto;
			_featureName = featureName;

			if (!VerifyDto())
			{
				Log.Error(_errorText);
				throw new InvalidResponseException(_errorText);
			}
			
			// With duplicate names First takes the earliest entry; VerifyDto has already ensured
			// at least one exists.
			WallTradeFeatureAskInfoDto dtoForFeature = _dto.First(info => info.feature == featureName);
			
			long timeToNextAskMs = dtoForFeature.timeToNextAskMs;
			// A missing featureExpirationMs yields DateTime.MaxValue; e.g. 60000 gives now plus
			// one minute.
			var featureExpirationTime = dtoForFeature.featureExpirationMs.HasValue ? 
				_dateTimeService.UtcNow()
				.AddMilliseconds(dtoForFeature.featureExpirationMs.Value) 
				: System.DateTime.MaxValue;
			return new WallTradeFeatureAskInfoModel(
				_featureName,
				_dateTimeService.UtcNow().AddMilliseconds(timeToNextAskMs),
				dtoForFeature.assetId, 
				dtoForFeature.maxActiveRequests,
				dtoForFeature.coolDownMillis,
				featureExpirationTime);
		}

		private bool VerifyDto()
		{
			if (_dto == null)
			{
				_errorText = "dto is null";
				return false;
			}

			if (!_dto.Select(item => item.feature).Contains(_featureName))
			{
				_errorText = $"Missing an info about the feature {_featureName}";
				return false;
			}

			if (string.IsNullOrEmpty(_dto.First(info => info.feature == _featureName).assetId))
			{
				_errorText = $"Missing assetId for feature {_featureName}";
				return false;
			}

			return true;
		}
	}
}
