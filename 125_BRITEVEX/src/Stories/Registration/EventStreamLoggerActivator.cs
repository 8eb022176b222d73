/*
 * Wraps a delegate that builds an ISlotoStoriesEventStreamLogger from an int, so the factory can
 * be passed around as one object.
 */
using System;
using BRITEVEX.Stories.Analytics;

namespace BRITEVEX.Stories.Registration
{
    public class EventStreamLoggerActivator
    {
        public readonly Func<int, ISlotoStoriesEventStreamLogger> Activator;

        public EventStreamLoggerActivator(Func<int, ISlotoStoriesEventStreamLogger> activator)
        {
            Activator = activator;
        }
    }
}
