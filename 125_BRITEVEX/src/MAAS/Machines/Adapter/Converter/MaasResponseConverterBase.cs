/*
 * Shared base for the converters. Each subclass overrides Convert to read its part of a MAAS
 * response and write into the game response, and the protected helpers build the trigger and state
 * objects the subclasses append.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public abstract class MaasResponseConverterBase : IMaasResponseConverter
    {
        public abstract void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse);

        /// <summary>
        /// Converts the list to an array and hands it to the object[] overload; the as-cast to
        /// object[] goes through array covariance, as with the string list the free-spin converter
        /// passes.
        /// </summary>
        protected NreFeaturesTrigger CreateNreFeaturesTrigger<T>(int triggerId,string triggerType, FeaturesType winType, List<T> values, int targetId = 0, string targetType = null)
        {
            return CreateNreFeaturesTrigger(triggerId, triggerType, winType, values.ToArray() as object[], targetId, targetType);
        }

        protected NreFeaturesTrigger CreateNreFeaturesTrigger(int triggerId, string triggerType, FeaturesType winType, object[] values, int targetId = 0, string targetType = null)
        {
            return new NreFeaturesTrigger()
            {
                TriggerId = triggerId,
                TriggerType = triggerType,
                WinType = winType,
                Values = values,
                TargetId = targetId,
                TargetType = targetType
            };
        }

        /// <summary>
        /// The trigger id and type become the state's FeatureId and FeatureType; relatedFeature and
        /// values are stored as given, including null.
        /// </summary>
        protected NreFeatureState CreateNreFeaturesState(int triggerId, string triggerType, NreRelatedFeature[] relatedFeature, NreNameValueItem[] values)
        {
            return new NreFeatureState()
            {
                FeatureId = triggerId,
                FeatureType = triggerType,
                RelatedFeatures = relatedFeature,
                Values = values
            };
        }
    }
}
