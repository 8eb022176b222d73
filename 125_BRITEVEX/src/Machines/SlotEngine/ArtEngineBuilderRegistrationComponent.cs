/*
 * Resolves an art builder by string key: the Builders map turns the key into a concrete type, and
 * the injected builder instances are searched for one whose runtime type is exactly that type. A
 * failed lookup logs the key, calls Debugger.Break and returns null. Dispose hands each injected
 * builder, cast to IDisposable, to DisposeIfNotNull.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using XLog;

namespace BRITEVEX.Machines.SlotEngine
{
    public class ArtEngineBuilderRegistrationComponent : SlotComponentBase, IDisposable
    {
        readonly IArtBuilder[] _artBuilders;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ArtEngineBuilderRegistrationComponent));
        public Dictionary<string, Type> Builders = new Dictionary<string, Type>();

        public ArtEngineBuilderRegistrationComponent(IEnumerable<IArtBuilder> artBuilders)
        {
            _artBuilders = artBuilders.ToArray();
        }

        public IArtBuilder GetArtBuilder(string key)
        {
            // Builders is a public field that can be null; an absent key leaves the type null.
            Type v = null;
            Builders?.TryGetValue(key, out v);
            // Matching uses exact type equality, so a subclass of the mapped type does not match.
            // When the key was absent, v stays null and nothing matches, because GetType never
            // returns null.
            var keyType = _artBuilders.FirstOrDefault(x => x.GetType() == v);
            if (keyType == null)
            {
                Log.Error("ArtEngine not found IArtBuilder by key:" + key);
                System.Diagnostics.Debugger.Break();
            }

            return keyType;
        }

        public void Dispose()
        {
            if (_artBuilders == null)
                return;

            foreach(var b in _artBuilders)
            {
                (b as IDisposable).DisposeIfNotNull();
            }
        }
    }
}
