/*
 * Reads the progress keys of a request; the "ProgressKeys" entry must be a string array, or the
 * cast throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Chips.Contracts
{
        public class ProgressKeysDto : IFastDeserializable
        {
                public void Deserialize(IDictionary<string, object> data)
                {
                        ProgressKeys = (string[])data[nameof(ProgressKeys)];
                }

                public string[] ProgressKeys;
        }
}
