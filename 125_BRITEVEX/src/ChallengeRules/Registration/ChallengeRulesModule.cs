/*
 * Registers the four ChallengeRules services with the Autofac container builder. The provider is
 * marked per dependency explicitly, and the others use Autofac's default lifetime, which is also a
 * new instance per dependency.
 */
namespace BRITEVEX.ChallengeRules.Registration
{
	using Autofac;

	using AutofacExtensions;

	using API;
	using Builder;
	using Plural;
	using Validator;

	public class ChallengeRulesModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder
				.RegisterType<ChallengeRulesProvider>()
				.As<IChallengeRulesProvider>()
				.InstancePerDependency();

			builder
				.RegisterType<ChallengeRulesPluralsProcessor>()
				.As<IChallengeRulesPluralsProcessor>();

			builder
				.RegisterType<ChallengeRulesDescriptionBuilder>()
				.As<IChallengeRulesDescriptionBuilder>();

			builder
				.RegisterType<ChallengeRulesDescriptionValidator>()
				.As<IChallengeRulesDescriptionValidator>();
		}
	}
}
