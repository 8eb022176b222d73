using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary>  Контракт для отображения оповещения о получении опыта </summary>
    public class ClansMascotXpMessageInfo : IFastDeserializable
    {
        public string Title;//может быть null
        public string ClanId;
        public long Amount;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The casts throw if a key is missing or holds another type. Amount must arrive boxed
            // as long, because a boxed int fails to unbox.
            Title = (string) data["Title"];
            ClanId = (string) data["ClanId"];
            Amount = (long) data["Amount"];
        }
    }
}
