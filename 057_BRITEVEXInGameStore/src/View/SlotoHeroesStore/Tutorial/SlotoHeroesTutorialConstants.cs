/*
 * Tag, tutorial type name and step number for the SlotoHeroes store tutorial.
 */
namespace BRITEVEX.InGameStore.View.SlotoHeroesStore.Tutorial
{
  public class SlotoHeroesTutorialConstants
  {
    public const string AssetTag = "slotoheroes_tutorial";
    public const string SlotoHeroesTutorialType = "slotoheroes_ftue";
    public const int PetStoreStep = 5;
  }
}
