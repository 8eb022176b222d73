/*
 * Applies a configuration dictionary to a target object. It picks the handler from the
 * dictionary's "formatType" entry among those that subclasses register in Builder, and copies
 * fields with SetFieldsFor when no handler matches.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;
using SF.Common.Utils;

namespace BRITEVEX.Machines.SlotEngine.Builders
{
    public class BaseConfigBuilder<T> where T : class
    {
        protected readonly Dictionary<string, Action<Dictionary<string, object>, T>> Builder = new Dictionary<string, Action<Dictionary<string, object>, T>>();

        /// <summary>
        /// The default path is taken when "formatType" is missing and also when its string form has
        /// no registered handler.
        /// </summary>
        public void ApplyConfig(Dictionary<string, object> data, T target )
        {
            data.TryGetValue("formatType",out var configKey);
            var key = configKey.Str();
            if (configKey != null && Builder.ContainsKey(key))
                Builder[key](data, target);
            else
                DefaultConfigInit(data,target);
        }

        protected virtual void DefaultConfigInit(Dictionary<string, object> data, T target)
        {
            target.SetFieldsFor(data);
        }
    }
}
