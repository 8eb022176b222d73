/*
 * Constants for character behaviour: the upper bound of a random delay before a machine spin
 * starts, the directions whose draw order changes before a move rather than after it, and the
 * entry direction.
 */
namespace BRITEVEX.SocialLift.Character.Model
{
    public static class CharacterSettings
    {
        public const int MaxPlayingAnimationStartDelayMs = 2000;
        public static readonly CharacterDirection[] FirstOrderingDirections = 
        {
            CharacterDirection.SouthEast,
            CharacterDirection.NorthEast,
            CharacterDirection.East,
            CharacterDirection.North
        };

        public const CharacterDirection DefaultEntryCharacterPosition = CharacterDirection.NorthWest;
    }
}
