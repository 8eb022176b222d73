/*
 * Registers the localization services with Autofac: four plural rules, each as one more
 * IPluralRule, plus the category resolver, text storage, storage builder and text resolver.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Localization.PluralText;
using BRITEVEX.Localization.PluralText.CardinalRules;

namespace BRITEVEX.Localization
{
	public class LocalizationModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			// Registering several types as IPluralRule lets the resolver's IPluralRule[]
			// constructor argument receive all four rules, in registration order.
			builder.RegisterType<EnglishPluralRule>().As<IPluralRule>();
			builder.RegisterType<RussianPluralRule>().As<IPluralRule>();
			builder.RegisterType<TaiwanPluralRule>().As<IPluralRule>();
			builder.RegisterType<RomaniaPluralRule>().As<IPluralRule>();

			builder.RegisterType<PluralCategoryResolver>().As<IPluralCategoryResolver>();
			builder.RegisterType<PluralTextStorage>().As<IPluralTextStorage>();
			// With Autofac's default per-dependency lifetime, each PluralTextResolver gets its own
			// builder instance.
			builder.RegisterType<PluralTextStorage.Builder>().As<IPluralTextStorageBuilder>();
			builder.RegisterType<PluralTextResolver>().As<IPluralTextResolver>();
		}
	}
}
