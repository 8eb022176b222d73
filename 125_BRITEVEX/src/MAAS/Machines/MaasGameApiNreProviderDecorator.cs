/*
 * Wraps another IGameApi and forwards BonusChoose, IgnoreBonus, Spin, SpinMiniGameWin,
 * StartBonusGame and StartGame to it unchanged. UpdateMachineFeatures is the one member handled
 * here: it never reaches the wrapped API and answers from the bet token services instead.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Model.Game;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Bets;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.MAAS.Machines
{
    public class MaasGameApiNreProviderDecorator : IGameApi
    {
        private readonly IGameApi _gameApi;
        private readonly IBetTokenStorage _betTokenStorage;
        private readonly IBetTokenProvider _betTokenProvider;

        public MaasGameApiNreProviderDecorator(IGameApi gameApi,  IBetTokenProvider betTokenProvider, IBetTokenStorage betTokenStorage)
        {
            _gameApi = gameApi;
            _betTokenProvider = betTokenProvider;
            _betTokenStorage = betTokenStorage;
        }
        
        public Task<CommonResponse> BonusChoose(int gameSubTypeId, int userChoice, long bonusId, BonusCheat cheatType = BonusCheat.Off, string cheatValue = null, string addInfo = null)
            => _gameApi.BonusChoose(gameSubTypeId, userChoice, bonusId, cheatType, cheatValue, addInfo);

        public Task<NreBonusGameResponse> IgnoreBonus(int gameSubTypeId)
            => _gameApi.IgnoreBonus(gameSubTypeId);

        public Task<SpinResponseEx> Spin(int gameSubTypeId, int linesCount, double totalBet, SpinCheat cheat = SpinCheat.Off, int[][] cheatLinesConfig = null, string specialConfig = null) 
            => _gameApi.Spin(gameSubTypeId, linesCount, totalBet, cheat, cheatLinesConfig, specialConfig);

        public Task<SpinMiniGameWinResponse> SpinMiniGameWin(int gameSubTypeId, SpinCheat cheat = SpinCheat.Off, int choose = 1)
            => _gameApi.SpinMiniGameWin(gameSubTypeId, cheat, choose);

        public Task<CommonResponse> StartBonusGame(int gameSubTypeId, int userChoice) 
            => _gameApi.StartBonusGame(gameSubTypeId, userChoice);

        public Task<StartGameResponseEx> StartGame(int gameTypeId)
            => _gameApi.StartGame(gameTypeId);

        /// <summary>
        /// Both arguments are ignored, so the result is the same for every game subtype and
        /// multiplier.
        /// </summary>
        public async Task<NreTotalBets> UpdateMachineFeatures(int gameSubTypeId, double totalBetMultiplier)
        {
            // The storage is refreshed before GetBetValues is read, so the provider returns the
            // refreshed values rather than stale ones.
            await _betTokenStorage.UpdateBetValues();
            // Each bet value is cast to long to fill availableTotalBets, in the order the provider
            // returns them.
            return new NreTotalBets{
                availableTotalBets = _betTokenProvider.GetBetValues().Select(b => (long)b).ToArray()
            };
        }
    }
}
