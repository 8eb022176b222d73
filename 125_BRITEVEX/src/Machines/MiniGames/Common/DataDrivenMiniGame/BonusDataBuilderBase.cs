/*
 * Converts a server CommonResponse into a bonus DTO by asking a state analyzer for its start and
 * click states and handing the response to the subclass factory for the matching phase, tagged
 * with a BonusGameState. StartBonusItemInfo is set from outside for subclasses to read while
 * building.
 */
using System;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
	public abstract class BonusDataBuilderBase : ServerConverter<BonusDtoBase>
	{
		protected BonusItemsInfo StartBonusItemInfo;

		public void SetBonusItemInfos(BonusItemsInfo bonusItemInfo)
		{
			StartBonusItemInfo = bonusItemInfo;
		}

		public override BonusDtoBase Convert(CommonResponse response)
		{
			var startState = GetAnalyzer().GetStartState(response);
			var clickState = GetAnalyzer().GetClickState(response);

			BonusDtoBase bonusGameStateDto = null;

			// Checks run in order: start, restore, a finish flag, then a plain click flag, so a
			// response flagged both click and finish becomes a finish DTO tagged Click | Finish.
			// When none match, null is returned.
			if (startState == MiniGameStartState.Start)
			{
				bonusGameStateDto = CreateStartDto(response, BonusGameState.Start);
			}
			else if (startState == MiniGameStartState.Restore)
			{
				bonusGameStateDto = CreateRestoreDto(response, BonusGameState.Restore);
			}
			else if (clickState.HasFlag(MiniGameClickState.Finish))
			{
				bonusGameStateDto = CreateFinishDto(response, BonusGameState.Click | BonusGameState.Finish);
			}
			else if (clickState.HasFlag(MiniGameClickState.Click))
			{
				bonusGameStateDto = CreateClickDto(response, BonusGameState.Click);
			}

			return bonusGameStateDto;
		}

		/// <summary>
		/// A new analyzer is built on every call, and Convert makes two calls.
		/// </summary>
		protected virtual MiniGameDefaultBonusStateProvider GetAnalyzer()
		{
			return new MiniGameDefaultBonusStateProvider(new MiniGameStartStatePredicate(), new MiniGameRestoreStatePredicate());
		}

		protected abstract BonusDtoBase CreateStartDto(CommonResponse response, BonusGameState miniGameState);

		protected abstract BonusDtoBase CreateRestoreDto(CommonResponse response, BonusGameState miniGameState);

		protected abstract BonusDtoBase CreateClickDto(CommonResponse response, BonusGameState miniGameState);

		protected abstract BonusDtoBase CreateFinishDto(CommonResponse response, BonusGameState miniGameState);
	}
}
