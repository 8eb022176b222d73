/*
 * Runs a two-stage pick bonus. In round 0 the player chooses one multiplier from the server's
 * icons; that choice fixes _upTo and jumps to round selection + 1 with 18 picks. Later rounds turn
 * each server response into a reveal whose shown value is the amount divided by _upTo, with blink
 * and sound data for pairs or triples. CreateRestoreMessages rebuilds either stage from the saved
 * response. _upTo must be set by GetInitMessage or by a restore before any pick round or formula
 * uses it.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game018
{
	internal class MiniGame18 : MiniGameBase
	{
		/// <summary>
		/// Number of picks in the second stage; on restore the remaining picks are this minus the
		/// icons already revealed, e.g. 5 revealed leaves 13.
		/// </summary>
		private const int MaxPicks = 18;

		private long _upTo;
		/// <summary>
		/// Reference win amounts; the position of a revealed value in this array, plus one, becomes
		/// its icon index. Taken from the start response's values or, on restore, from
		/// RESTORE_ICONS.
		/// </summary>
		private long[] _winAmounts;

		protected override void InitializeStartMessage(MinigameEngine.Infrastructure.Messaging.IRoundMessage initMessage, BRITEVEX.GameNRE.Model.CommonResponse bonusMessage)
		{
			initMessage.Picks = 1;
			_winAmounts = bonusMessage.values;
			base.InitializeStartMessage(initMessage, bonusMessage);
		}

		protected override INextRoundMessage CreateRestoreMessages(BRITEVEX.GameNRE.Model.CommonResponse bonusMessage)
		{
			// NUMBER_OF_ROOM holds the index of the chosen multiplier, so the pick round to return
			// to is that index plus one, matching GetInitMessage.
			var currentIndex = System.Convert.ToInt32(bonusMessage.GetAdditionalValue<object>("NUMBER_OF_ROOM"));
			var multipliers = bonusMessage.GetAdditionalValues<long>("MULTIPLIERS");
			_winAmounts = bonusMessage.GetAdditionalValues<long>(Defines.RestoreIcons);
			var startMessageRound = new RoundMessage();

			// No revealed icons means the pick stage has not started. If multipliers were saved,
			// the first choice is replayed as if the player had picked currentIndex, and play
			// resumes at round 0 with an empty message.
			if (bonusMessage.icons == null || bonusMessage.icons.Length == 0)
			{
				if (multipliers != null && multipliers.Length > 0)
				{
					RestoreMessages.Add(new RoundMessage(MessageResult.ShowIdleState));

					foreach (var message in GetInitMessage(currentIndex, multipliers))
						RestoreMessages.Add(message);
				}

				return new NextRoundMessage(0, startMessageRound);
			}

			_upTo = multipliers[currentIndex];
			startMessageRound.Result = MessageResult.ShowIdleState;
			startMessageRound.Picks = MaxPicks - bonusMessage.icons.Length;
			startMessageRound.SetValue(Defines.SelectedIdList, bonusMessage.icons.Select(i => $"{Defines.BtnTemplate}{i}").ToList());
			startMessageRound.SetValue(Defines.SelectedIdIconIndexList, GetSelectedIdIconIndexes(bonusMessage));
			// Each saved amount is shown divided by the multiplier, e.g. 500 with _upTo 5 shows
			// 100.
			startMessageRound.SetValue(Defines.SelectedIdIconTextList, bonusMessage.values.Select(a => a / _upTo).ToList());
			var idBlinkList = bonusMessage.GetIdBlinkList();
			startMessageRound.SetValue(Defines.SelectedIdBlinkList, idBlinkList);
			startMessageRound.SetValue(Defines.SoundEventId, idBlinkList.GetSoundEvent(Defines.StatePair, Defines.StateDefault));
			
			RestoreMessages.Add(startMessageRound);
			return new NextRoundMessage(currentIndex + 1, new RoundMessage());
		}

		private List<int> GetSelectedIdIconIndexes(BRITEVEX.GameNRE.Model.CommonResponse response)
		{
			List<int> idList = null;
			if (response != null && response.values != null)
			{
				var valuesCount = response.values.Length;
				idList = new List<int>(valuesCount);
				for (int i = 0; i < valuesCount; i++)
					idList.Add(System.Array.IndexOf(_winAmounts,(int)(response.values[i] / response.multiplayer )) + 1);
			}
			return idList;
		}
		
		protected override bool ValidateResponse(BRITEVEX.GameNRE.Model.CommonResponse response, int localSelection, out string errorMessage)
		{
			// In round 0 the selection picks a multiplier from response.icons, so it must fall
			// inside that array before GetInitMessage indexes it.
			if (MiniGameEngine.CurrentRoundIndex == 0 && response.icons.Length <= localSelection)
			{
				errorMessage = $"Local selection index {localSelection} is out of response icons count";
				return false;
			}
			return base.ValidateResponse(response, localSelection, out errorMessage);
		}
		
		protected override IEnumerable<IMessageCore> ConvertResponceToMessage(BRITEVEX.GameNRE.Model.CommonResponse response, int localSelection)
		{
			if (MiniGameEngine.CurrentRoundIndex == 0)
			{
				foreach(var message in GetInitMessage(localSelection, response.icons))
					yield return message;
			}

			if (MiniGameEngine.CurrentRoundIndex > 0)
			{
				var message = new RoundMessage
				{
					SelectionArgs = GetSelectionArgs(localSelection)
				};

				// The amount divided by the response multiplier gives the base value looked up in
				// _winAmounts, while the shown text divides by the chosen _upTo instead.
				var multiplyer = response.amount / response.multiplayer;
				message.SetValue("IconIndex", System.Array.IndexOf(_winAmounts,(int)multiplyer) + 1);
				message.SetValue("IconText", response.amount / _upTo);
				AppendBlinkingStateInfo(response, message);
				yield return message;
			}

			// Checked after the reveal, so the finish message follows the last pick in the same
			// batch.
			if (GameState == BonusState.Closed)
				yield return new RoundMessage {Result = MessageResult.FinishRound};
		}

		private void AppendBlinkingStateInfo(BRITEVEX.GameNRE.Model.CommonResponse response, RoundMessage message)
		{
			var indexes = response.GetIconIndexes(GameState);
			message.SetValue("BlinkList", indexes);
			var blinkStateName = GetBlinkStateName(indexes);
			message.SetValue("BlinkEventId", blinkStateName.Animation);
			// More than one blink index is shown as a level-2 reveal with the pair or triple
			// sound; a single index leaves the message's result untouched.
			if (indexes.Length > 1)
			{
				message.Result = MessageResult.Level2Reveal;
				message.SetValue("SoundEventId", blinkStateName.Sound);
			}
		}

		/// <summary>
		/// A count of 0 or 1 maps to pick_1/default, 2 to pick_X2/pair, and 3 or more to
		/// pick_X3/tripple.
		/// </summary>
		private static BlinkStateName GetBlinkStateName<T>(IReadOnlyCollection<T> collection)
		{
			if (collection.Count <= 1)
				return new BlinkStateName(Defines.Pick1, Defines.StateDefault);
			return collection.Count == 2 ? new BlinkStateName(Defines.Pick2, Defines.StatePair) : new BlinkStateName(Defines.Pick3, Defines.StateTripple);
		}

		private struct BlinkStateName
		{
			public readonly string Animation;
			public readonly string Sound;

			public BlinkStateName(string animation, string sound)
			{
				Animation = animation;
				Sound = sound;
			}
		}

		protected override string GetFormula(BRITEVEX.GameNRE.Model.CommonResponse response)
		{
			return string.Format(Defines.Formula, (response.amount / _upTo).ToCommaSeparatedString(),
				_upTo, response.totalbet.ToCommaSeparatedStringWithFractional(), response.totalWin.ToCommaSeparatedStringWithFractional());
		}

		private string GetBonusGameFormula(BRITEVEX.GameNRE.Model.CommonResponse response)
		{
			// Unlike GetFormula, the second slot is a character of FormulaTag picked with _upTo as
			// the index, so _upTo has to lie between 0 and 5 here.
			return string.Format(Defines.Formula, (response.amount / _upTo).ToCommaSeparatedString(),
				Defines.FormulaTag[(int)_upTo], response.totalbet.ToCommaSeparatedStringWithFractional(), response.totalWin.ToCommaSeparatedStringWithFractional());
		}

		protected override MinigameEngine.Infrastructure.Messaging.IRoundMessage GetFinishMessage(BRITEVEX.GameNRE.Model.CommonResponse response)
		{
			var message = new RoundMessage();
			message.SetValue(Defines.FinishFormula, GetBonusGameFormula(response));
			message.SetValue(Defines.TotalWinResult, response.totalWin.ToCommaSeparatedStringWithFractional());
			return message;
		}

		/// <summary>
		/// First yields the reveal of all multipliers, each labelled with an x prefix. It then
		/// stores the chosen one in _upTo and moves to round selection + 1 with a full set of
		/// picks.
		/// </summary>
		private IEnumerable<IMessageCore> GetInitMessage(int localSelection, IReadOnlyList<long> icons)
		{
			yield return new RoundMessage
			{
				Result = MessageResult.Level2Reveal,
				SelectedValue = localSelection,
				SelectionArgs = GetSelectionArgs(localSelection),
				AllValues = icons.Select(i => $"x{i}")
			};

			_upTo = icons[localSelection];
			var nextIndex = localSelection + 1;
			var picksMessage = new RoundMessage
			{
				Result = MessageResult.PickValues,
				Picks = MaxPicks
			};
			yield return new NextRoundMessage(nextIndex, picksMessage);
		}

		private static class Defines
		{
			public const string RestoreIcons = "RESTORE_ICONS";
			public const string SelectedIdList = "SelectedIdList";
			public const string SelectedIdIconIndexList = "SelectedIdIconIndexList";
			public const string SelectedIdIconTextList = "SelectedIdIconTextList";
			public const string SelectedIdBlinkList = "SelectedIdBlinkList";
			public const string SoundEventId = "SoundEventId";
			public const string BtnTemplate = "btn_";
			public const string IconIndex = "IconIndex";
			public const string IconText = "IconText";
			public const string BlinkList = "BlinkList";
			public const string BlinkEventId = "BlinkEventId";
			public const string FinishFormula = "FinishFormula";
			public const string TotalWinResult = "TotalWinResult";
			public const string StateDefault = "default";
			public const string StatePair = "pair";
			public const string StateTripple = "tripple";
			public const string Formula = "{0} X {1} X {2} = {3}";
			public const string FormulaTag = "_abcde";
			public const string Pick1 = "pick_1";
			public const string Pick2 = "pick_X2";
			public const string Pick3 = "pick_X3";
		}
	}
}
