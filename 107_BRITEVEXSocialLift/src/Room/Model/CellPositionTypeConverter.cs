/*
 * Maps CellContentType values to the position-type strings and back; ConvertToString is an
 * extension method on the enum.
 */
namespace BRITEVEX.SocialLift.Room.Model
{
    public static class CellPositionTypeConverter
    {
        private const string SlotMachine = "SLOT_MACHINES";
        private const string Hall = "HALL";
        private const string Unknown = "Unknown";

        public static string ConvertToString(this CellContentType value)
        {
            switch (value)
            {
                case CellContentType.Unknown:
                    // Unknown maps to an empty string, not to the Unknown text; ConvertToEnum
                    // turns an empty string back into Unknown through its default branch.
                    return string.Empty;
                case CellContentType.Hall:
                    return Hall;
                case CellContentType.SlotMachine:
                    return SlotMachine;
                default:
                    // Any other enum value yields the literal Unknown text, which ConvertToEnum
                    // also maps to CellContentType.Unknown.
                    return Unknown;
            }
        }

        public static CellContentType ConvertToEnum(string positionType)
        {
            // Matching is exact and case-sensitive; null or any unrecognised string falls through
            // to the default.
            switch (positionType)
            {
                case Hall:
                    return CellContentType.Hall;
                case SlotMachine:
                    return CellContentType.SlotMachine;
                default:
                    return CellContentType.Unknown;
            }
        }
    }
}
