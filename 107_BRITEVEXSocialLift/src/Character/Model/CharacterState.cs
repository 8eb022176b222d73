/*
 * Character states with explicit values, so reordering members keeps their numbers; Unknown 0 is
 * the default of an unset field.
 */
namespace BRITEVEX.SocialLift.Character.Model
{
    public enum CharacterState
    {
        Unknown = 0,
        Standing = 1,
        Moving = 2,
        SitDownAtMachine = 3,
        SittingBehindMachine = 4,
        PlayingMachine = 5,
        BigMegaWin = 6,
        GetUpFromMachine = 7,
        LeftRoom = 8
    }
}
