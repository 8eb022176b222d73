/*
 * Holds a delegate that maps an integer key to the IStoriesSceneProvider registered under that
 * key.
 */
using System;
using BRITEVEX.Stories.SceneProvider;

namespace BRITEVEX.Stories.Registration
{
    public class StoriesSceneActivator
    {
        public readonly Func<int, IStoriesSceneProvider> Activator;

        public StoriesSceneActivator(Func<int, IStoriesSceneProvider> activator)
        {
            Activator = activator;
        }
    }
}
