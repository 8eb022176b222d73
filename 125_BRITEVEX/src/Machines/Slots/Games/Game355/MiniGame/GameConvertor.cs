/*
 * Maps a server response into a GameDto for one pick: the level amount cast to long, the revealed
 * values, the player's selected index and the bonus state.
 */
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame
{
    public class GameConvertor : ServerConverter<GameDto>
    {
        public override GameDto Convert(GameNRE.Model.CommonResponse response)
        {
            return new GameDto()
            {
                LevelAmount = (long)response.levelAmount,
                Values = response.values,
                SelectedIndex = response.userSelection,
                State = response.GetState()
            };
        }
    }
}
