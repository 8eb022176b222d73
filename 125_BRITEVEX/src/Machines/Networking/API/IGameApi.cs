using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Model;
using SF.Common.Model.Game;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.API
{
    /// <summary>
    /// Server game calls for a slot.
    /// </summary>
    public interface IGameApi
    {
        /// <summary>
        /// Creates the slot state with an start game request
        /// </summary>
        /// <param name="gameTypeId">The game type identifier.</param>
        Task<StartGameResponseEx> StartGame(int gameTypeId);

        /// <summary>
        /// Creates the SpinRequestEx with an spin request.
        /// </summary>
        /// <param name="gameSubTypeId">The game sub type identifier.</param>
        /// <param name="linesCount">The lines count.</param>
        /// <param name="totalBet">The total bet.</param>
        /// <param name="cheat">The cheat.</param>
        Task<SpinResponseEx> Spin(int gameSubTypeId, int linesCount, double totalBet, SpinCheat cheat = SpinCheat.None, int[][] cheatLinesConfig = null, string specialConfig = null);

        /// <summary>
        /// Creates the IgnoreBonusRequest.
        /// </summary>
        /// <param name="gameSubTypeId">The event identifier.</param>
        Task<NreBonusGameResponse> IgnoreBonus(int gameSubTypeId);

        /// <summary>
        /// Starts the bonus message.
        /// </summary>
        /// <param name="gameSubTypeId">The event identifier.</param>
        /// <param name="userChoice">The user choice.</param>
        Task<CommonResponse> StartBonusGame(int gameSubTypeId, int userChoice);

        /// <summary>
        /// Bonuses the choose.
        /// </summary>
        /// <param name="gameSubTypeId">The event identifier.</param>
        /// <param name="userChoice">The user choice.</param>
        /// <param name="bonusId">The bonus identifier.</param>
        /// <param name="cheatType">Cheat type.</param>
        /// <param name="cheatValue">Cheat value.</param>
        /// <param name="addInfo">Add info.</param>
        Task<CommonResponse> BonusChoose(int gameSubTypeId, int userChoice, long bonusId, BonusCheat cheatType = BonusCheat.None, string cheatValue = null, string addInfo = null);

        /// <summary>
        /// choose defaults to 1 when no choice is given.
        /// </summary>
        Task<SpinMiniGameWinResponse> SpinMiniGameWin(int gameSubTypeId, SpinCheat cheat = SpinCheat.None, int choose = 1);

        /// <summary>
        /// Updates Machine's bet settings
        /// </summary>
        Task<NreTotalBets> UpdateMachineFeatures(int gameSubTypeId, double totalBetMultiplier);
    }
}
