/*
 * String constants for the heroes widget: two identical tag values and the relative path of its
 * JSON config.
 */
namespace BRITEVEX.SlotoHeroes 
{
    public class SlotoHeroesWidgetConstants 
    {
        public const string SlotoHeroesWidgetResourceTag = "slotoheroes";
        public const string SlotoHeroesResourcesTag = "slotoheroes";
        public const string SlotoHeroesConfigPath = "SlotoHeroes/Widget/config/json/conf.json";
    }
}
