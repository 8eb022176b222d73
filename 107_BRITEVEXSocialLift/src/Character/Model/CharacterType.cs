/*
 * Character looks with explicit values; Unknown 0 is what an unset CharacterType field holds.
 */
namespace BRITEVEX.SocialLift.Character.Model
{
    public enum CharacterType
    {
        Unknown = 0,
        LightFemale = 1,
        LightMale = 2,
        AfricanFemale = 3,
        AfricanMale = 4,
        AsianFemale = 5,
        AsianMale = 6
    }
}
