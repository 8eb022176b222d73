/*
 * Builds a mini-game restore state from a server response: the "FAILS" list indexed by
 * "NUMBER_OF_ROOM" gives the pick count, and whether icons are present chooses a selector or a
 * picker round.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game275.MiniGame
{
    public class RestoreConverter: ServerConverter<RestoreDto>
    {
        public override RestoreDto Convert(CommonResponse response)
        {
            var restore = new RestoreDto();
            var fails = response.GetAdditionalValues<long>("FAILS").ToArray();
            var roomNumber = System.Convert.ToInt32(response.GetAdditionalValue<object>("NUMBER_OF_ROOM"));

            // NUMBER_OF_ROOM must be a valid index into FAILS, or this throws.
            restore.Picks = (int)fails[roomNumber];

            if (response.icons == null)
            {
                restore.RoundType = RoundType.Selector;
                restore.Icons = fails;
                restore.LastSelection = roomNumber;
                restore.TotalWin = 0;
            }
            else
            {
                restore.RoundType = RoundType.Picker;
                restore.TotalWin = (long)response.amount;
                restore.Icons = response.values;
                restore.UserSelections = response.icons;

                // Remaining picks are the room's count less the picks already made, e.g. a FAILS
                // value of 5 with 2 icons picked leaves 3.
                restore.Picks -= response.icons.Length;
            }

            return restore;
        }
    }
}
