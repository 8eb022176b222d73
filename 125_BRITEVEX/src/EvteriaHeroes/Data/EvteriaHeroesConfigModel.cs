using BRITEVEX.EvteriaHeroes.Data.PetBookConfigs;

namespace BRITEVEX.EvteriaHeroes.Data
{
    /// <summary>
    /// Parts stay null unless a matching component is in the config.
    /// </summary>
    public class EvteriaHeroesConfigModel
    {
        public EvteriaHeroesWidgetConfigModel WidgetConfig;
        public EvteriaHeroesPetBookConfigModel PetBookConfig;
        public EvteriaHeroesStoreConfigModel StoreConfig;

        public EvteriaHeroesConfigModel()
        {
            
        }
    }
    
    public class EvteriaHeroesWidgetConfigModel
    {
        /// <summary>
        /// Holds an int key, unlike AverageBetKey, which holds a string.
        /// </summary>
        public int SecondCurrencyKey;
        public string AverageBetKey;
        public string SecondCurrencyFormat;
    }
    
    public class EvteriaHeroesStoreConfigModel
    {
        public string PetStoreResourceTag;
        public string PetStoreId;
    }
}
