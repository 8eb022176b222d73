/*
 * Plain data holders for the parsed feature config: a root model with widget, pet book and store
 * sections, plus the widget and store section types filled by JSON deserialization.
 */
using BRITEVEX.SlotoHeroes.Data.PetBookConfigs;

namespace BRITEVEX.SlotoHeroes.Data
{
    public class SlotoHeroesConfigModel
    {
        public SlotoHeroesWidgetConfigModel WidgetConfig;
        public SlotoHeroesPetBookConfigModel PetBookConfig;
        public SlotoHeroesStoreConfigModel StoreConfig;

        public SlotoHeroesConfigModel()
        {
            
        }
    }
    
    public class SlotoHeroesWidgetConfigModel
    {
        public int SecondCurrencyKey;
        public string AverageBetKey;
        public string SecondCurrencyFormat;
    }
    
    public class SlotoHeroesStoreConfigModel
    {
        public string PetStoreResourceTag;
        public string PetStoreId;
    }
}
