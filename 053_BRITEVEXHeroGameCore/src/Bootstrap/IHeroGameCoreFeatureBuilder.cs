/*
 * Lifecycle the bus commands follow: call BuildFeature first, then the Provide method they need,
 * then DisposeFeature when they are done.
 */
using BRITEVEX.HeroGameCore.Common.ModelBuilder;
using BRITEVEX.HeroGameCore.Common.Notifier;
using BRITEVEX.HeroGameCore.Common.Service;
using BRITEVEX.HeroGameCore.Info;
using BRITEVEX.HeroGameCore.Root;

namespace BRITEVEX.HeroGameCore.Bootstrap
{
	public interface IHeroGameCoreFeatureBuilder
	{
		void BuildFeature();
		void DisposeFeature();

		IHeroGameRegistrator ProvideRegistrator();
		IHeroGameInteractor ProvideInteractor();
	}
}
