/*
 * Builds a BoardProgressMessageModel from a progress message whose goal and userState arrive as
 * JSON strings. After checking that the required fields are present, it deserializes both strings
 * with Newtonsoft.Json, maps laneId to a board type and takes the goal amount and the user's total
 * from the parsed objects. A JsonException or an unsupported lane returns
 * BoardProgressMessageModel.Empty.
 */
using Newtonsoft.Json;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Subscription.Messages;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.BoardGame.Utils;
using XLog;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardProgressMessageModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardProgressMessageModelBuilder));

		public BoardProgressMessageModel BuildModel(BoardProgressMessageDto dto)
		{
			if (!ValidateDto(dto))
				return BoardProgressMessageModel.Empty;

			try
			{
				// Both strings are parsed before the lane check, so malformed JSON is reported
				// even when the lane is unsupported.
				var goal = JsonConvert.DeserializeObject<BoardUserGoal>(dto.goal);
				var userState = JsonConvert.DeserializeObject<BoardUserInfo>(dto.userState);

				var boardType = BoardTypeConverter.ConvertLaneIdToBoardType(dto.laneId);
				if (boardType == BoardType.Unknown)
				{
					Log.Error($"Received progress for not supported board: {dto.laneId}");
					return BoardProgressMessageModel.Empty;
				}

				return new BoardProgressMessageModel(
					boardType: boardType,
					ruleId: dto.ruleId,
					amount: userState.total,
					goalAmount: goal.amount,
					tsServer: dto.ruleEngineNotificationTs);
			}
			catch (JsonException e)
			{
				Log.Error("Failed to deserialize userState or goal", e);

				return BoardProgressMessageModel.Empty;
			}
		}

		private static bool ValidateDto(BoardProgressMessageDto dto)
		{
			// The && chain stops at the first null field, so only that field's error is logged.
			return IsNotNull(dto.laneId, "Received progress with incorrect laneId")
				   && IsNotNull(dto.ruleId, "Received progress with incorrect ruleId")
				   && IsNotNull(dto.goal, "Received progress with incorrect goal")
				   && IsNotNull(dto.userState, "Received progress with incorrect userState");
		}

		private static bool IsNotNull(object value, string errorText)
		{
			if (value == null)
			{
				Log.Error(errorText);
				return false;
			}

			return true;
		}
	}
}
