namespace BRITEVEX.Games.API.Model
{
    /// <summary>The machine list types the machines service serves, by the name the server knows them under.</summary>
    public static class MachineType
    {
        public const string Lobby = "lobby";
        public const string Classic = "classic";
        public const string Adventures = "adventures";

        public static readonly string[] All = { Lobby, Classic, Adventures };
    }
}
