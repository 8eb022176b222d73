// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.GameFeatureRequestor, the machine's
// component that 125's default slot components append as IGameFeatureRequestor: it asks the game server, through the
// machine's game API, for the total bets of a bet multiplier (the response tracker asks it for the higher max bet). The game
// API is taken when first asked: the game API's own response tracker holds this component.
using System;
using System.Threading.Tasks;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class GameFeatureRequestor : SlotComponentBase, IGameFeatureRequestor
    {
        private readonly Lazy<IGameApi> _gameApi;
        private readonly GameModel _game;

        public GameFeatureRequestor(Lazy<IGameApi> gameApi, GameModel game)
        {
            _gameApi = gameApi;
            _game = game;
        }

        public Task<NreTotalBets> DoRequest(double multiplier) => _gameApi.Value.UpdateMachineFeatures(_game.GameId, multiplier);
    }
}
