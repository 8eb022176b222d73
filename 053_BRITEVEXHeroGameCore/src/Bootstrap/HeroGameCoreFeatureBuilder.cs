/*
 * Owns a child Autofac lifetime scope for the hero game feature, created from the parent scope
 * passed in. BuildFeature must run before ProvideRegistrator or ProvideInteractor, because both
 * resolve from that scope. DisposeFeature and Dispose tear the scope down. After that, the provide
 * methods need another BuildFeature.
 */
using System;
using Autofac;
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.HeroGameCore.Root;

namespace BRITEVEX.HeroGameCore.Bootstrap
{
    public class HeroGameCoreFeatureBuilder : IHeroGameCoreFeatureBuilder, IDisposable
    {
        public HeroGameCoreFeatureBuilder(ILifetimeScope parentLifetimeScope)
        {
            _parentLifetimeScope = parentLifetimeScope;
        }

        public void Dispose()
        {
            DisposeFeature();
        }
        
        public void BuildFeature()
        {
            // The new scope is tagged with HeroGameCoreScope and gets its feature-level
            // registrations from ConfigureBuilder.
            _featureScope = _parentLifetimeScope.BeginLifetimeScope(HeroGameCoreScopeConfiguration.HeroGameCoreScope, HeroGameCoreScopeConfiguration.ConfigureBuilder);
        }

        public void DisposeFeature()
        {
            // The null check makes disposal safe to repeat, and clearing the field lets a later
            // BuildFeature start over.
            if (_featureScope != null)
            {
                _featureScope.Dispose();
                _featureScope = null;
            }
        }

        public IHeroGameRegistrator ProvideRegistrator()
        {
            return _featureScope.Resolve<IHeroGameRegistrator>();
        }

        public IHeroGameInteractor ProvideInteractor()
        {
            return _featureScope.Resolve<IHeroGameInteractor>();
        }

        private readonly ILifetimeScope _parentLifetimeScope;
        private ILifetimeScope _featureScope;
    }
}
