/*
 * Parses a numeric string into CharacterType, accepting only numbers from 0 up to one less than
 * the count of enum names.
 */
using System;

namespace BRITEVEX.SocialLift.Character.Model
{
    public class CharacterTypeConverter
    {
        public Boolean TryConvertToEnum(String characterId, out CharacterType result)
        {
            // A null id counts as success with Unknown, while a bad string also yields Unknown but
            // returns false.
            if (characterId is null)
            {
                result = CharacterType.Unknown;
                return true;
            }

            // E.g. "3" passes only if the enum has at least four names.
            if (!Int32.TryParse(characterId, out var typeNumber) || typeNumber < 0 || typeNumber >= Enum.GetNames(typeof(CharacterType)).Length)
            {
                result = CharacterType.Unknown;
                return false;
            }

            result = (CharacterType)typeNumber;
            return true;
        }
    }
}
