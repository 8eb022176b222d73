// Stand-in for the framework's games repository (BRITEVEX.Games.API.Games.GamesRepository): the games the lobby lists
// (its loader is not in the build, so whoever plays its part adds them), by id.
using System.Collections.Concurrent;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Games.API.Games
{
    public class GamesRepository
    {
        private readonly ConcurrentDictionary<int, GameModel> _games = new ConcurrentDictionary<int, GameModel>();

        public void Add(GameModel game)
        {
            _games[game.Id] = game;
        }

        /// <summary>The game of the id (null when there is none).</summary>
        public GameModel GetById(int id) => _games.TryGetValue(id, out var game) ? game : null;
    }

    public class GameModel
    {
        public GameModel(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }

        /// <summary>Whether the machine is an adventure room.</summary>
        public bool IsAdventureRoom { get; set; }
    }

    public class GamesProvider : IGamesProvider
    {
        public GamesRepository GamesRepository { get; } = new GamesRepository();
    }

    public class GamesProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GamesProvider>().As<IGamesProvider>().SingleInstance();
        }
    }
}
