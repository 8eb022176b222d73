/*
 * Reads reward JSON into a reward DTO subtype chosen by the skuId string. Jackpot, mini game and
 * currency ids get a subtype filled from the nested rewardResult or skuData object. The ids listed
 * with the plain case get a bare base DTO, and any other id becomes a base DTO marked Unknown.
 * Each helper reads only the fields its subtype needs and falls back when the nested object is
 * absent. Writing is not supported.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.PickGame.Model.Dto.Rewards;
using BRITEVEX.PickGame.Model.Dto.Rewards.RewardResult;
using BRITEVEX.PickGame.Model.Dto.Rewards.SkuData;

namespace BRITEVEX.PickGame.Model.Dto.Converter
{
	public class PickGameRewardsConverter : JsonConverter
	{
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException("This method not supported for this class");
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JObject jsonObject = JObject.Load(reader);
			var skuId = jsonObject.Value<string>("skuId");
			PickGameBaseRewardDto rewardDto;
			// Coin and Gem share the currency subtype, while the ids grouped with the plain base
			// DTO carry no extra data.
			switch (skuId)
			{
				case PickGameSkuIdStorage.Jackpot:
					rewardDto = CreateJackpotRewardDto(jsonObject);
					break;
				case PickGameSkuIdStorage.MiniGame:
					rewardDto = CreateMiniGameRewardDto(jsonObject);
					break;
				case PickGameSkuIdStorage.Coin:
				case PickGameSkuIdStorage.Gem:
					rewardDto = CreateCurrencyRewardDto(jsonObject);
					break;
				case PickGameSkuIdStorage.ExtraPicks:
				case PickGameSkuIdStorage.SubscriptionPopupShow:
				case PickGameSkuIdStorage.Milestone:
				case "219":
					rewardDto = new PickGameBaseRewardDto();
					break;
				default:
					// Returns early so the Unknown id is not overwritten by the received skuId at
					// the end.
					return new PickGameBaseRewardDto { skuId = PickGameSkuIdStorage.Unknown };
			}
			
			rewardDto.skuId = skuId;
			return rewardDto;
		}

		/// <summary>
		/// When the skuData object is absent, the null-conditional leaves amount at 0.
		/// </summary>
		private PickGameBaseRewardDto CreateCurrencyRewardDto(JObject obj)
		{
			PickGameCurrencyRewardDto currencyRewardDto = new PickGameCurrencyRewardDto();
			var skuData = obj.GetValue("skuData");

			currencyRewardDto.skuData = new CurrencySkuDataDto
			{
				amount = skuData?.Value<double>("amount") ?? 0
			};

			return currencyRewardDto;
		}
		
		/// <summary>
		/// A missing rewardResult leaves gameId null, but the rewardResult object itself is always
		/// created.
		/// </summary>
		private PickGameBaseRewardDto CreateMiniGameRewardDto(JObject obj)
		{
			PickGameMiniGameRewardDto miniGameRewardDto = new PickGameMiniGameRewardDto();
			var rewardResult = obj.GetValue("rewardResult");

			miniGameRewardDto.rewardResult = new MiniGameRewardResultDto
			{
				gameId = rewardResult?.Value<string>("gameId")
			};

			return miniGameRewardDto;
		}

		/// <summary>
		/// The whole rewardResult object is bound with ToObject; when it is absent, rewardResult
		/// stays null.
		/// </summary>
		private PickGameJackpotRewardDto CreateJackpotRewardDto(JObject obj)
		{
			PickGameJackpotRewardDto miniGameRewardDto = new PickGameJackpotRewardDto();
			var rewardResult = obj.GetValue("rewardResult");

			miniGameRewardDto.rewardResult = rewardResult?.ToObject(typeof(PickGameJackpotRewardResultDto)) as PickGameJackpotRewardResultDto;
			
			return miniGameRewardDto;
		}
        
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(PickGameBaseRewardDto);
		}
        
		public override bool CanWrite
		{
			get { return false; }
		}
	}
}
