/*
 * Viper feature builder whose root presenter is AceChallengeProgressRootRouter and whose input is
 * AceChallengeProgressContext. The parent lifetime scope and thread environment go unchanged to
 * the base class, and the feature's registrations all come from
 * AceChallengeProgressScopeConfiguration.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Root.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap
{
	public class AceChallengeProgressFeatureBuilder : ViperFeatureBuilder<AceChallengeProgressRootRouter, AceChallengeProgressContext>, IAceChallengeProgressFeatureBuilder
	{
		public AceChallengeProgressFeatureBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
			: base(parentLifetimeScope, threadEnvironment)
		{
		}

		protected override void Configuration(ContainerBuilder builder)
		{
			AceChallengeProgressScopeConfiguration.ConfigureBuilder(builder);
		}
	}
}
