using System;

// ReSharper disable once CheckNamespace

namespace BRITEVEX.Leprechaun
{
    public class LeprechaunEventAggregator
    {
        /// <summary>
        /// Starts as a no-op so invoking it with no subscribers never throws a
        /// NullReferenceException.
        /// </summary>
        public Action RequestInfoPopup = () => { };
    }
}
