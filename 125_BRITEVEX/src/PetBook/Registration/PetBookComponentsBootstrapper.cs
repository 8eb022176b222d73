/*
 * Registers the pet book's controller, popups and tutorial views, then registers each book
 * component only when the config list holds a config of its matching type. Each component is
 * registered per lifetime scope under a role interface, such as optional or rewardable, or under
 * its service interface. RegisterTypeByConfig returns null when the config is absent, so the
 * null-conditional call skips the rest of the chain and that component is not registered at all.
 */
using Autofac;
using Autofac.Builder;
using BRITEVEX.PetBook.BookComponents;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.Tutorial.View;
using BRITEVEX.PetBook.View;
using System.Linq;

namespace BRITEVEX.PetBook.Registration
{
	public class PetBookComponentsBootstrapper
	{
		public void Register(ContainerBuilder builder, PetBookAndComponentsConfig componentsConfig)
		{
			// Externally owned, so the container does not dispose these. PetBookInstance stops and
			// disposes the controller itself.
			builder.RegisterType<PetBookController>().ExternallyOwned();
			builder.RegisterType<PetBookPopup>().ExternallyOwned();
			builder.RegisterType<PetBookInfoPopup>().ExternallyOwned();
			builder.RegisterType<SlotoHeroesBookCollectionTutorial>().ExternallyOwned();
			builder.RegisterType<EvteriaHeroesBookRewardTutorial>().ExternallyOwned();
			builder.RegisterType<SlotoHeroesBookAvgBetTutorial>().ExternallyOwned();
			builder.RegisterType<EvteriaHeroesBookStoreBtnTutorial>().ExternallyOwned();

			// OfType keeps only the IConfig entries of the book components, dropping any other
			// item, so the extension can match each registration by config type.
			var configsToList = componentsConfig.BookComponents.OfType<IConfig>().ToList();
			
			// REGISTER BOOK COMPONENTS
			builder.RegisterTypeByConfig<PetBookAppearAnimDefaultConfig, PetBookAppearAnimDefaultComponent>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<AverageTotalBetFromChipsConfig, AverageTotalBetFromChipsBookComponent>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			// Registered under two interfaces, so one instance per scope serves both as an
			// optional component and as IAverageTotalBetController.
			builder.RegisterTypeByConfig<AverageTotalBetDisplayConfig, AverageTotalBetDisplayController>(configsToList)
				?.As<IOptionalBookComponent, IAverageTotalBetController>()
				.InstancePerLifetimeScope();
			
			// Rewardable components go under IRewardableBookComponent rather than the optional
			// role, so consumers of each interface see only their own set.
			builder.RegisterTypeByConfig<BonusStarterOnPageCompleteConfig, BonusStarterOnPageCompleteController>(configsToList)
				?.As<IRewardableBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<DirectlyOpenStoreConfig, DirectlyOpenStoreController>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<NotificatorConfig, NotificatorController>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			// Services are exposed under their own interface. Without the config nothing provides
			// IPetBookChipsService, and any component whose constructor requires it then fails to
			// resolve.
			builder.RegisterTypeByConfig<ChipsServiceConfig, PetBookChipsService>(configsToList)
				?.As<IPetBookChipsService>()
				.InstancePerLifetimeScope();

			builder.RegisterTypeByConfig<CollectionServiceConfig, PetBookCollectionService>(configsToList)
				?.As<IPetBookCollectionService>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<PetBookPopupFactoryConfig, PetBookPopupFactory>(configsToList)
				?.As<IPetBookPopupFactory>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<PageCompleteCountFromCollectionsConfig, PageCompleteCountFromCollectionsBookComponent>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			// The same rule holds here: with no PagesConfig in the list, IPagesController has no
			// registration in the pet book scope.
			builder.RegisterTypeByConfig<PagesConfig, PagesController>(configsToList)
				?.As<IPagesController>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<SecondCurrencyConfig, SecondCurrencyController>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<SimpleTooltipConfig, SimpleTooltipController>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<SlotoHeroesRewardStarterOnPageCompleteConfig, SlotoHeroesRewardStarterOnPageCompleteComponent>(configsToList)
				?.As<IRewardableBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<WildItemRewardConfig, WildItemRewardController>(configsToList)
				?.As<IRewardableBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<TagsOnPagesWithFlyDuplicatesConfig, TagsOnPagesWithFlyDuplicatesComponent>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterTypeByConfig<SlotoHeroesBoxRewardConfig, SlotoHeroesBoxRewardComponent>(configsToList)
				?.As<IRewardableBookComponent>()
				.InstancePerLifetimeScope();
				
			builder.RegisterTypeByConfig<SlotoHeroesFtueConfig, SlotoHeroesFtueComponent>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();

			// Registered after the default appear animation, and under the same optional role.
			// Both are present when both configs are in the list.
			builder.RegisterTypeByConfig<PetBookAppearAnimLastPageConfig, PetBookAppearAnimLastPageComponent>(configsToList)
				?.As<IOptionalBookComponent>()
				.InstancePerLifetimeScope();
		}
	}
}
