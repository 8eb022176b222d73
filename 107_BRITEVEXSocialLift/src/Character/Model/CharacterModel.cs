/*
 * Carries the state of one character in a room. Identity, type, avatar and ownership are readonly
 * fields fixed at construction, while position, direction, the new-character flag and the on-fire
 * level are public fields that other code updates in place. A shared Empty instance stands for no
 * character.
 */
using System;
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Character.Model
{
    public class CharacterModel
    {
        public readonly String UserId;
        public readonly CharacterType CharacterType;
        public readonly Boolean IsOwnCharacter;
        public readonly String AvatarUrl;
        public Boolean IsNewCharacter;
        public CellPosition Position;
        public CharacterDirection Direction;
        public Int32 OnFireLevel;
        
        /// <summary>
        /// One instance shared by every caller, with empty strings, Unknown type, an empty position
        /// and NorthWest.
        /// </summary>
        public static readonly CharacterModel Empty = new CharacterModel(String.Empty, String.Empty, CharacterType.Unknown, 
            CellPosition.Empty, CharacterDirection.NorthWest, false, false, 0);

        /// <summary>
        /// isOwnCharacter and onFireLevel fall back to false and 0 when omitted; avatarUrl comes
        /// before type here, unlike the field order.
        /// </summary>
        public CharacterModel(
            String userId,
            String avatarUrl,
            CharacterType type,
            CellPosition position, 
            CharacterDirection direction,
            Boolean isNewCharacter, 
            Boolean isOwnCharacter = false,
            Int32 onFireLevel = 0)
        {
            UserId = userId;
            CharacterType = type;
            Position = position;
            Direction = direction;
            IsNewCharacter = isNewCharacter;
            IsOwnCharacter = isOwnCharacter;
            AvatarUrl = avatarUrl;
            OnFireLevel = onFireLevel;
        }
    }
}
