/*
 * Deserializes one dictionary in two ways: the nested ArtEngineBonusDto reads its own fields from
 * it, and AdditionalInfo keeps the raw "AdditionalInfo" value as an untyped object, or stays null
 * when that key is absent.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Base;
using ArtEngine.Base.ArtEngine.Extension;
using ArtEngine.Base.ArtEngine.Setting;
using ArtEngine.Platform.Contracts;
using EventBus.Events.Data;
using JsonParser.Contract;

namespace ArtEngine.Platform.Dto
{
    public class ArtEngineAdditionalBonusDto : IFastDeserializable
    {
        public ArtEngineBonusDto ArtEngineBonusDto;
        public Object AdditionalInfo;

        public ArtEngineAdditionalBonusDto()
        {
            // Created here so Deserialize can fill it in place without a null check.
            ArtEngineBonusDto = new ArtEngineBonusDto();
        }

        public void Deserialize(IDictionary<string, object> data)
        {
            ArtEngineBonusDto.Deserialize(data);
            if (data.ContainsKey("AdditionalInfo"))
            {
                AdditionalInfo = data["AdditionalInfo"];
            }
        }
    }
}
