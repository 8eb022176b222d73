/*
 * Carries one card change, made up of its id, type, count and an is-new flag. It converts that
 * change to and from a dictionary keyed by field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AffectedCard : IFastSerializable, IFastDeserializable
    {
        public int CardId;
        public string CardType;
        public int Count;
        public bool IsNew;

        /// <summary>
        /// Each key must be present and must hold the exact boxed type, or the lookup or cast
        /// throws. For example, a boxed long for Count fails the int cast.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            CardId = (int)data["CardId"];
            CardType = (string)data["CardType"];
            Count = (int)data["Count"];
            IsNew = (bool)data["IsNew"];
        }

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "CardId", CardId },
            { "CardType", CardType },
            { "Count", Count },
            { "IsNew", IsNew },
        };
    }
}
