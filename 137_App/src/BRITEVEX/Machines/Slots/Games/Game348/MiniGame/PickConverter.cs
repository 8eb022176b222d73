// Written from the program's callers: 348's signs round converts each pick's server answer with a PickConverter that no
// file holds (the generator had put it under NewMinigameEngine.Core), as 012's and 357's pick converters do: the signs'
// values, level amount and total win from the response, the multiplier from its multiplier field, and another pick while
// the bonus is not closed.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game348.MiniGame
{
    public class PickConverter : ServerConverter<PickDto>
    {
        public override PickDto Convert(CommonResponse response)
        {
            return new PickDto
            {
                Icons = response.icons,
                LevelAmount = response.levelAmount,
                TotalWin = response.amount,
                Multiplier = response.multiplayer,
                PickAgain = response.GetState() != BonusState.Closed
            };
        }
    }
}
