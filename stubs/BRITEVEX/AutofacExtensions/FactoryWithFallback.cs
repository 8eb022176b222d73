// Stand-in for the framework's factory with a fallback (BRITEVEX.AutofacExtensions.FactoryWithFallback<T>): each Get
// asks the factory again, and gives the fallback's value when the factory has none.
using System;

namespace BRITEVEX.AutofacExtensions
{
    public class FactoryWithFallback<T> where T : class
    {
        private readonly Func<T> _factory;
        private readonly Func<T> _fallback;

        public FactoryWithFallback(Func<T> factory, Func<T> fallback)
        {
            _factory = factory;
            _fallback = fallback;
        }

        public T Get()
        {
            return _factory() ?? _fallback();
        }
    }
}
