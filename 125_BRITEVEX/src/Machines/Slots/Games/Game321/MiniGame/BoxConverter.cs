/*
 * Turns a mini-game server response into view data. BoxConverter describes the outcome of one box
 * pick, and RestoreConverter rebuilds the state of an interrupted round; neither keeps state
 * between calls.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.MiniGame
{
    using System.Collections.Generic;
    using System.Linq;
    using GameNRE.Model;
    using Machines.MiniGames.Infra;

    public class BoxConverter : ServerConverter<BoxDto>
    {
        public override BoxDto Convert(CommonResponse response)
        {
            // The round counts as finished only when more than one icon comes back; a null or
            // one-item icon array leaves it open with Icons unset.
            var result = new BoxDto
            {
                SelectedIndex = response.userSelection,
                LevelAmount = response.levelAmount,
                TotalWin = response.amount,
                Finished = response.icons != null && response.icons.Length > 1,
                BoxType = BoxTypes.WinPoints
            };

            if (result.Finished)
            {
                // A negative level amount marks a big win, the only finished case whose box type
                // is worked out below.
                result.IsBigWin = result.LevelAmount < 0;
                result.Icons = response.icons;
                result.CharacterIndexes = new Queue<long>(response.values);
            }

            if (!result.Finished || (result.Finished && result.IsBigWin))
            {
                // A single value means a pick win and becomes CharacterIndex; any other count,
                // including none, gives WinPoints with index -1.
                result.BoxType = response.values != null && response.values.Length == 1 ? BoxTypes.WinPicks : BoxTypes.WinPoints;
                result.CharacterIndex = result.BoxType == BoxTypes.WinPicks ? (int)response.values[0] : -1;
            }

            return result;
        }
    }

    public class RestoreConverter : ServerConverter<RestoreDto>
    {
        public override RestoreDto Convert(CommonResponse response)
        {
            var result = new RestoreDto
            {
                TotalWin = response.bonusWinSum,
                SelectedIndexes = response.userChoices ?? new int[0],
                SelectedValues = response.icons ?? new long[0],
                CharacterIndexes = new Queue<long>(response.values ?? new long[0])
            };

            // Each selected value uses one of three picks and each negative value gives back its
            // magnitude; for values {7, -2} this is 3 - 2 + 2 = 3.
            result.Picks = 3 - result.SelectedValues.Length + (int)System.Math.Abs(result.SelectedValues.Where(i => i < 0).Sum());
            return result;
        }
    }
}
