/*
 * Turns server reward DTOs into RewardModel objects. The type string is copied, and Info is parsed
 * only for types with a registered builder, currently "WILD_COLLECTION" into
 * WildItemRewardInfoModel; any other type gets null Info.
 */
using Newtonsoft.Json.Linq;

namespace BRITEVEX.PetBook.Models
{
	using System.Collections.Generic;
	using JsonParser.Implementation;
	using BRITEVEX.Collections.Api.Dto;

	public class RewardModel
	{
		public string RewardType;
		public IStoredRewardInfoModel Info;
	}

	public class StoredRewardBuilder
	{
		private readonly Dictionary<string, System.Func<JObject, IStoredRewardInfoModel>> _infoBuilders = new Dictionary<string, System.Func<JObject, IStoredRewardInfoModel>>
		{
			{"WILD_COLLECTION", BuildInfoModel<WildItemRewardInfoModel>}
		};

		private static IStoredRewardInfoModel BuildInfoModel<T>(JObject json)
		{
			var text = json.ToString();
			
			// Round-trips the JObject through text into T. If T does not implement
			// IStoredRewardInfoModel, the as cast gives null.
			return JsonConvert.DeserializeAnonymousType(text, default(T)) as IStoredRewardInfoModel;
		}
		
		public RewardModel Build(RewardDto dto)
		{
			if (dto == null)
				return null;

			return new RewardModel
			{
				RewardType = dto.rewardType,
				Info = _infoBuilders.ContainsKey(dto.rewardType) ? _infoBuilders[dto.rewardType].Invoke(dto.info as JObject) : null
			};
		}
	}
}
