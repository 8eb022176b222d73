/*
 * Message view over a list of messages. Lookups ask each inner message in list order and the first
 * one that succeeds wins, while Entries and Report concatenate the entries of all inner messages.
 * A null list and null members are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class CompositeMessage : IDataMessage
    {
        public List<IDataMessage> Messages;

        public CompositeMessage(List<IDataMessage> messages)
        {
            Messages = messages;
        }

        public bool TryGetMessage<T>(string key, out T value)
        {
            // The search moves on whenever an inner TryGetMessage returns false; for example, a
            // key found in both message 0 and message 1 yields message 0's value.
            foreach (var dataMessage in Messages ?? new List<IDataMessage>())
            {
                if (dataMessage != null && dataMessage.TryGetMessage(key, out value))
                {
                    return true;
                }
            }

            value = default(T);
            return false;
        }

        public T GetMessage<T>(string key)
        {
            T value;
            if (TryGetMessage(key, out value))
            {
                return value;
            }

            // A miss throws ArgumentException here, whereas Message.GetMessage throws
            // ArtEngineException.
            throw new ArgumentException($"don't found key: \"{key}\"");
        }

        /// <summary>
        /// A key present in several inner messages appears once per message, in list order.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> Entries => Messages?.SelectMany(m => m?.Entries ?? new KeyValuePair<string,object>[0]) ?? new KeyValuePair<string, object>[0];
        public string Report()
        {
            return string.Join("\n", Entries.Select(e => $"{e.Key} => {e.Value?.ToString()}"));
        }
    }
}
