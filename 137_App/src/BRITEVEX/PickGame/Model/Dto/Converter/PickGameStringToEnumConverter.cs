using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.PickGame.Model.Dto.Converter
{
    /// <summary>
    /// Reads the server's status, type and outcome strings as the pick game's enums: a string names its member by its
    /// name, in any case, with or without underscores ("NOT_COMPLETED" is NotCompleted); a missing string or one
    /// that names no member gives Unknown.
    /// </summary>
    public static class PickGameStringToEnumConverter
    {
        public static PickGameType ConvertGameType(string value) => Convert(value, PickGameType.Unknown);

        public static ProgressStatus ConvertProgressStatus(string value) => Convert(value, ProgressStatus.Unknown);

        public static BoardStatus ConvertBoardStatus(string value) => Convert(value, BoardStatus.Unknown);

        public static PickGameItemType ConvertItemType(string value) => Convert(value, PickGameItemType.Unknown);

        public static PickItemOutcome ConvertOutcome(string value) => Convert(value, PickItemOutcome.Unknown);

        private static T Convert<T>(string value, T unknown) where T : struct, System.Enum
        {
            if (string.IsNullOrEmpty(value))
            {
                return unknown;
            }
            var name = value.Replace("_", string.Empty);
            foreach (var member in System.Enum.GetNames(typeof(T)))
            {
                if (string.Equals(member.Replace("_", string.Empty), name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return (T)System.Enum.Parse(typeof(T), member);
                }
            }
            return unknown;
        }
    }
}
