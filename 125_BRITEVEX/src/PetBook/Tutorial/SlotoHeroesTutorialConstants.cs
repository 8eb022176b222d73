/*
 * Holds the asset tag, the tutorial type key and four numbered step values for the SlotoHeroes pet
 * book tutorial.
 */
namespace BRITEVEX.PetBook.Tutorial
{
    public class SlotoHeroesTutorialConstants
    {
        public const string AssetTag = "slotoheroes_tutorial";

        public const string SlotoHeroesTutorialType = "slotoheroes_ftue";

        public const int PetBook1Step = 1;
        public const int PetBook2Step = 2;
        public const int PetBook3Step = 3;
        public const int PetBook4Step = 4;

    }
}
