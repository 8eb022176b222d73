namespace BRITEVEX.Games.API.Model
{
    /// <summary>A game of the games repository: a machine of one of the lists, with the badge the settings give it.</summary>
    public class GameModel
    {
        /// <summary>No game: what is shown for a game id the repository does not hold.</summary>
        public static readonly GameModel Empty = new GameModel(new MachineModel(new MachineDto { name = string.Empty }), string.Empty);

        public GameModel(MachineModel machine, string type)
        {
            GameId = machine.Id;
            Name = machine.Name;
            Type = type;
            IsAdventureRoom = machine.IsAdventureRoom;
            IsEvteriaClub = machine.IsEvteriaClub;
            IsLocked = machine.IsLocked;
        }

        public int GameId { get; }

        public string Name { get; }

        /// <summary>The list (machine type) the game came in.</summary>
        public string Type { get; }

        public bool IsAdventureRoom { get; }

        public bool IsEvteriaClub { get; }

        public bool IsLocked { get; }

        /// <summary>The badge type shown on the game's icon; null when it has none.</summary>
        public string Badge { get; set; }

        /// <summary>Whether the game is being launched from a lobby machine playlist.</summary>
        public bool IsPartOfMachinePlaylist { get; set; }

        /// <summary>Whether the game's icon is drawn in its Game Mania look (a wheel of stars prize sets it).</summary>
        public bool IsGameManiaEnabled { get; private set; }

        public void SetGameManiaState(bool enabled)
        {
            IsGameManiaEnabled = enabled;
        }

        /// <summary>Where the game's latest launch came from; null before one sets it.</summary>
        public ExtensionLaunchGameSource LaunchSource { get; set; }
    }
}
