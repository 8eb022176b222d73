/*
 * Wraps a function from an integer key to a scene provider, which the module registers as a lookup
 * of keyed scene providers.
 */
using System;
using BRITEVEX.StoriesMissions.SceneProvider;

namespace BRITEVEX.StoriesMissions.Registration
{
    public class StoriesMissionsSceneActivator
    {
        public readonly Func<int, IStoriesMissionsSceneProvider> Activator;

        public StoriesMissionsSceneActivator(Func<int, IStoriesMissionsSceneProvider> activator)
        {
            Activator = activator;
        }
    }
}
