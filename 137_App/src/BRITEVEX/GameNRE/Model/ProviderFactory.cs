// Written from the program's callers: BRITEVEX.GameNRE.Model.ProviderFactory, the table of response providers by the server
// response type and the client model type they convert between; a factory registers its providers, the game API asks for the
// one of a pair (an unregistered pair is a fault of the factory).
using System;
using System.Collections.Generic;

namespace BRITEVEX.GameNRE.Model
{
    public class ProviderFactory
    {
        private readonly Dictionary<(Type, Type), object> _providers = new Dictionary<(Type, Type), object>();

        protected void Register<TIn, TOut>(IProvider<TIn, TOut> provider)
        {
            _providers[(typeof(TIn), typeof(TOut))] = provider;
        }

        public IProvider<TIn, TOut> GetProvider<TIn, TOut>()
        {
            if (!_providers.TryGetValue((typeof(TIn), typeof(TOut)), out var provider))
                throw new InvalidOperationException($"No provider of {typeof(TIn).Name} to {typeof(TOut).Name}");
            return (IProvider<TIn, TOut>)provider;
        }
    }
}
