using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Subscription.Messages;

namespace BRITEVEX.BoardGame.Utils
{
	/// <summary>
	/// Maps board types to the names the server's paths and messages use, and back.
	/// </summary>
	public static class BoardTypeConverter
	{
		public static string ConvertBoardTypeToName(this BoardType type)
		{
			return type == BoardType.SnakeAndLadders ? BoardTypeDtoConverter.BoardTypeSnl : type.ToString().ToLowerInvariant();
		}

		public static BoardType ConvertLaneIdToBoardType(string laneId)
		{
			return laneId == BoardTypeDtoConverter.BoardTypeSnl ? BoardType.SnakeAndLadders : BoardType.Unknown;
		}
	}
}
