/*
 * Maps component names to config factories and builds a book's component list from init data.
 * GetConfigBuilders keys each factory by the name its config reports. Convert starts from fresh
 * instances of the core types, appends a config for each known name in the init data, then fills
 * every config from the same DTO.
 */
namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
    using System;
    using System.Collections.Generic;
    using BRITEVEX.PetBook.API.Dto;

    public class PetBookInitConfigConverter
    {
        /// <summary>
        /// Each factory must produce a config with a distinct component name, or GetConfigBuilders
        /// throws ArgumentException on the duplicate key.
        /// </summary>
        private readonly List<Func<IBookComponentConfig>> _configBuilders = new List<Func<IBookComponentConfig>>
        {
            () => new AverageTotalBetDisplayConfig(),
            () => new AverageTotalBetFromChipsConfig(),
            () => new AverageTotalBetFromModuleConfig(),
            () => new BonusStarterOnPageCompleteConfig(),
            () => new ChipsServiceConfig(),
            () => new CollectionServiceConfig(),
            () => new DirectlyOpenStoreConfig(),
            () => new NotificatorConfig(),
			() => new PageCompleteCountFromCollectionsConfig(),
			() => new PagesConfig(),
			() => new PetBookPopupFactoryConfig(),
			() => new SecondCurrencyConfig(),
			() => new SimpleTooltipConfig(),
			() => new SlotoHeroesRewardStarterOnPageCompleteConfig(),
			() => new WildItemRewardConfig(),
			() => new TagsOnPagesWithFlyDuplicatesConfig(),
			() => new SlotoHeroesBoxRewardConfig(),
			() => new SlotoHeroesFtueConfig(),
			() => new PetBookAppearAnimDefaultConfig(),
			() => new PetBookAppearAnimLastPageConfig()
		};

        /// <summary>
        /// These instances only name the core types; every Convert call creates fresh instances of
        /// them, so FromDto never touches configs returned by an earlier call.
        /// </summary>
        private IBookComponentConfig[] _coreBookComponents =
        {
            new ChipsServiceConfig(),
            new CollectionServiceConfig(),
            new PagesConfig(),
            new PetBookPopupFactoryConfig(),
            new SecondCurrencyConfig(),
            new AverageTotalBetDisplayConfig(),
            new BonusStarterOnPageCompleteConfig(),
			new PetBookAppearAnimDefaultConfig()
		};

        public Dictionary<string, Func<IBookComponentConfig>> GetConfigBuilders()
        {
	        var configBuilders = new Dictionary<string, Func<IBookComponentConfig>>();

	        foreach (var builder in _configBuilders)
	        {
		        var config = builder.Invoke();
		        // Each factory is invoked once here only to read its name; the dictionary stores
		        // the factory, not this instance.
		        configBuilders.Add(config.GetComponentName(), builder);
	        }
			
	        return configBuilders;
        }

        public PetBookAndComponentsConfig Convert(PetBookInitDataDto initData)
        {
            var configs = new PetBookAndComponentsConfig();

            // Activator.CreateInstance needs a public parameterless constructor on each core type.
            var bookComponentConfigs = new List<IBookComponentConfig>(Array.ConvertAll(_coreBookComponents, c => (IBookComponentConfig)Activator.CreateInstance(c.GetType())));
            var configBuilders = GetConfigBuilders();
			
            // Unknown names are skipped silently. A repeated name, or one naming a core type such
            // as "Pages", adds a further instance.
            foreach (var name in initData.BookComponents)
            {
                if (configBuilders.ContainsKey(name))
                {
                    var config = configBuilders[name].Invoke();
                    bookComponentConfigs.Add(config);
                }
            }

            foreach (var config in bookComponentConfigs)
            {
                // Loading runs after the list is complete, so core and listed configs are all
                // filled from the same init data.
                config.FromDto(initData);
            }

            configs.BookComponents = bookComponentConfigs;
                        
            return configs;
        }
    }
}
