/*
 * Wraps an ArtEngineBonusDto with an untyped extra payload. Serialize returns the inner DTO's
 * dictionary with one more AdditionalInfo entry, so both appear in a single flat map.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JetBrains.Annotations;
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.BonusGame.Common
{
    public class ArtEngineAdditionalBonusDto : IFastSerializable
    {
        public ArtEngineBonusDto ArtEngineBonusDto;
        public object AdditionalInfo;

        public ArtEngineAdditionalBonusDto()
        {
            // The inner DTO is created up front so that Serialize can call it without a null
            // check.
            ArtEngineBonusDto = new ArtEngineBonusDto();
        }

        [PublicAPI]
        public IDictionary<string, object> Serialize()
        {
            var serializedDto = ArtEngineBonusDto.Serialize();
            serializedDto.Add(nameof(AdditionalInfo), AdditionalInfo);
            return serializedDto;
        }
    }
}
