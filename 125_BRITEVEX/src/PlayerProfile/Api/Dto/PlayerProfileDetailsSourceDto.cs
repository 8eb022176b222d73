/*
 * Decodes one profile-details source entry from JSON. The entry is a "service" status object, a
 * "source" key and a "data" payload. ReadJson reads the status and the key first. Only when the
 * status code is 0 does it look the key up in TypeRegistry and deserialize "data" into that type.
 * Otherwise "data" is replaced by a bare object and an error is logged. Writing is not supported,
 * so this converter works one way only.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PaymentPageTemplate.Api.Response;
using BRITEVEX.GiftCoupons.API.Dto;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Stash.Model.Dto;
using BRITEVEX.PlayerProfile.Trophies.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using XLog;

namespace BRITEVEX.PlayerProfile.Api.Dto
{
    [JsonConverter(typeof(PlayerProfileDetailsSourceDtoConverter))]
    public class PlayerProfileDetailsSourceDto : PlayerProfileDetailsDataSourceDto
    {
        public PlayerProfileServiceDto service;
    }

    public class PlayerProfileDetailsSourceDtoConverter : JsonConverter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileDetailsSourceDtoConverter");
        /// <summary>
        /// The lookup is exact and case-sensitive on the "source" string. Several keys share one
        /// payload type, e.g. both "hidden-objects-service" and "blast-extra-picks" decode into
        /// PlayerProfileStashDataDto.
        /// </summary>
        private static readonly Dictionary<string, Type> TypeRegistry = new Dictionary<string, Type>
        {
            {"snakes-and-ladders", typeof(PlayerProfileStashTokensDataDto)},
            {"ho-extra-time-boosters", typeof(PlayerProfileStashDataDto)},
            {"hidden-objects-service", typeof(PlayerProfileStashDataDto)},
            {"blast-extra-picks", typeof(PlayerProfileStashDataDto)},
            {"doors-extra-picks", typeof(PlayerProfileStashDataDto)},
            {"starter-kit", typeof(PlayerProfileStashBalanceDataDto)},
            {"sloto-bucks-stash", typeof(PlayerProfileStashCurrencyDataDto)},
            {"trophies-full", typeof(PlayerProfileFullDto)},
            {"trophies-short", typeof(PlayerProfileShortDto)},
            {"clans-service", typeof(PlayerProfileClanInfoDto)},
            {"profile-service", typeof(PlayerProfileInfoDto)},
            {"coupons-full", typeof(PlayerProfileCouponDataDto)},
            {"bonus-frontend-full", typeof(PlayerProfileBonusesDataDto)},
            {"bonus-frontend-supported-stage", typeof(PlayerProfileBonusesDataDto)},
            {"coupons-user-stats-full", typeof(CouponUserStatsResponse)},
            {"mystery-bonus-full", typeof(PlayerProfileMysteryBonusesDataDto)},
            {"promocode-full", typeof(PlayerProfilePromoCodeDataDto)},
            {"payment-page-template", typeof(PaymentPageTemplateGetPageResponseDto)}
        };

        /// <summary>
        /// False tells Json.NET to use default serialization when writing, so WriteJson is only
        /// reached by a direct call.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Example: {"service":{"code":0},"source":"trophies-short","data":{...}} yields data as a
        /// PlayerProfileShortDto. With "code":3, or with no "service" at all, data becomes new
        /// object() and the error is logged.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jsonObject = JObject.Load(reader);
            var result = new PlayerProfileDetailsSourceDto();
            var tokenService = jsonObject.GetValue("service");
            result.service = tokenService?.ToObject(typeof(PlayerProfileServiceDto)) as PlayerProfileServiceDto;
            result.source = jsonObject.Value<string>("source");
            // A null service (missing "service" token) and a non-zero code both fall to the else
            // branch. An unregistered source with code 0 stays in this branch.
            if (result.service != null && result.service.code.Equals(0))
            {
                var tokenData = jsonObject.GetValue("data");
                // An unregistered source gets typeof(object) as its target rather than failing the
                // lookup.
                var resultDataType = GetSourceDataType(result.source);
                // If "data" is absent, tokenData is null and data stays null.
                result.data = tokenData?.ToObject(resultDataType);
            }
            else
            {
                result.data = new object();
                Log.Error($"The error code is {result.service?.code}, or the source {result.source} is not known.");
            }
            return result;
        }
        
        public override bool CanConvert(Type objectType)
        {
            // IsSubclassOf is false for PlayerProfileDetailsSourceDto itself, so this matches only
            // derived types such as PlayerProfileStashInfoDto.
            return objectType.GetTypeInfo().IsSubclassOf(typeof(PlayerProfileDetailsSourceDto));
        }

        private static Type GetSourceDataType(string key)
        {
            if (!TypeRegistry.TryGetValue(key, out var dataType)) 
                return typeof(object);
            
            return dataType;
        }
    }
}
