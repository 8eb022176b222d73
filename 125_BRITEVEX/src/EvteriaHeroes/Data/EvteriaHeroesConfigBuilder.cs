/*
 * Turns a JSON text into a SlotoHeroesConfigModel. Each entry of the top-level "Components" array
 * is sent, by its "name", to a static sub-builder that deserializes it into one field of the
 * model, and entries with unknown names are skipped. The pet book sub-builder does one more step
 * when its format type is "bookComponentsLikeObjs": it walks the "bookComponents" array and uses a
 * second table of factories, also keyed by name, to create a config model for each known name.
 * That model parses its own JSON and is added to the pet book model.
 */
using System.Collections.Generic;
using JsonParser.Contract;
using JsonParser.Implementation;
using BRITEVEX.SlotoHeroes.Data.PetBookConfigs;

namespace BRITEVEX.SlotoHeroes.Data
{
    public class SlotoHeroesConfigBuilder
    {
        /// <summary>
        /// Maps each component name to the static method that fills its part of the result. Keys
        /// must match the "name" value exactly. If the same name appears twice in the JSON, the
        /// later entry overwrites the field set by the earlier one.
        /// </summary>
        private readonly Dictionary<string, System.Action<IJsonToken, SlotoHeroesConfigModel>> _subBuilders = new Dictionary<string, System.Action<IJsonToken, SlotoHeroesConfigModel>>
        {
            {"SlotoHeroesWidget", BuildWidgetConfig},
            {"PetBookComponent", BuildPetBookConfig},
            {"PetStoreComponent", BuildPetStoreConfig}
        };
        
        /// <summary>
        /// Each factory creates a fresh, empty model that is used only to call ParseConfigLikeObj.
        /// Several names share SimpleConfigModel, so the model type alone does not tell these
        /// components apart.
        /// </summary>
        private static Dictionary<string, System.Func<IPetBookConfigModel>> _configBuilders = new Dictionary<string, System.Func<IPetBookConfigModel>>
        {
            {"AverageTotalBetDisplay", ()=> new SimpleConfigModel()},
            {"AverageTotalBetFromChips", ()=> new AverageTotalBetFromChipsConfigModel()},
            {"AverageTotalBetFromModule", ()=> new AverageTotalBetFromModuleConfigModel()},
            {"BonusStarterOnPageComplete", ()=> new BonusStarterOnPageCompleteConfigModel()},
            {"PetBookChipsService", ()=> new SimpleConfigModel()},
            {"PetBookCollectionService", ()=> new SimpleConfigModel()},
            {"DirectlyOpenStore", ()=> new SimpleConfigModel()},
            {"NotificatorController", ()=> new SimpleConfigModel()},
            {"PageCompleteCountFromCollections", ()=> new PageCompleteCountFromCollectionsConfigModel()},
            {"Pages", ()=> new PagesConfigModel()},
            {"PetBookPopupFactory", ()=> new PetBookPopupFactoryConfigModel()},
            {"SecondCurrency", ()=> new SecondCurrencyConfigModel()},
            {"SimpleTooltip", ()=> new SimpleTooltipConfigModel()},
            {"SlotoHeroesRewardStarterOnPageComplete", ()=> new SlotoHeroesRewardStarterOnPageCompleteConfigModel()},
            {"WildItemReward", ()=> new SimpleConfigModel()},
            {"TagsOnPagesWithFlyDuplicates", ()=> new TagsOnPagesWithFlyDuplicatesConfigModel()},
            {"SlotoHeroesBoxReward", ()=> new SlotoHeroesBoxRewardConfigModel()},
            {"SlotoHeroesFtue", ()=> new SimpleConfigModel()},
            {"PetBookAppearAnimLastPage", () => new SimpleConfigModel()}
        };

        public SlotoHeroesConfigModel Build(string text)
        {
            var evteriaHeroesConfig = new SlotoHeroesConfigModel();
            
            // "Components" is iterated as a sequence of component objects, each carrying a "name"
            // field.
            var components = JsonObject.Parse(text).GetValue("Components");
            foreach (var component in components)
            {
                var componentName = GetComponentName(component);
                // Names with no sub-builder are skipped without logging, so a misspelled name
                // leaves its field null.
                if (_subBuilders.ContainsKey(componentName))
                {
                    _subBuilders[componentName].Invoke(component, evteriaHeroesConfig);
                }
            }

            return evteriaHeroesConfig;
        }

        private static string GetComponentName(IJsonToken component)
        {
            // Reads the "name" field as a string. This is used both for top-level components and
            // for entries inside "bookComponents".
            return component["name"].ToObject<string>();
        }

        #region AddSubBuilders
        
        private static void BuildWidgetConfig(IJsonToken jsonToken, SlotoHeroesConfigModel evteriaHeroesConfigModel)
        {
            // The whole component token, including its "name", is deserialized into the widget
            // section.
            var widgetConfigModel = jsonToken.ToObject<SlotoHeroesWidgetConfigModel>();
            evteriaHeroesConfigModel.WidgetConfig =  widgetConfigModel;
        }        
        
        private static void BuildPetStoreConfig(IJsonToken jsonToken, SlotoHeroesConfigModel evteriaHeroesConfigModel)
        {
            var storeConfigModel = jsonToken.ToObject<SlotoHeroesStoreConfigModel>();
            evteriaHeroesConfigModel.StoreConfig = storeConfigModel;
        }
        
        private static void BuildPetBookConfig(IJsonToken jsonToken, SlotoHeroesConfigModel evteriaHeroesConfigModel)
        {
            var petBookConfigModel = jsonToken.ToObject<SlotoHeroesPetBookConfigModel>();

            // Exact string comparison. Any other format type keeps only what ToObject filled in
            // and adds no book components.
            if (petBookConfigModel.FormatType == "bookComponentsLikeObjs")
            {
                BuildBookComponentsLikeObjs(jsonToken, petBookConfigModel);
            }
            
            evteriaHeroesConfigModel.PetBookConfig = petBookConfigModel;
        }

        private static void BuildBookComponentsLikeObjs(IJsonToken jsonToken,
            SlotoHeroesPetBookConfigModel petBookConfigModel)
        {
            var bookComponentList = jsonToken["bookComponents"];
            foreach (var comp in bookComponentList)
            {
                var componentName = GetComponentName(comp);

                if (_configBuilders.ContainsKey(componentName))
                {
                    // For example, an entry named "Pages" creates a new PagesConfigModel and lets
                    // it parse the entry. What gets added is the returned model, which may be a
                    // different instance from the factory-created one.
                    var configModel = _configBuilders[componentName](
                    ).ParseConfigLikeObj(comp);

                    // Components are added in the order they appear in the array, and unknown
                    // names are skipped.
                    petBookConfigModel.AddBookComponent(configModel);
                }
            }
        }
        
        #endregion
    }
}
