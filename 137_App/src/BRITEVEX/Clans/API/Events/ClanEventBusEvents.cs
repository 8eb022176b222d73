namespace BRITEVEX.Clans.API.Events
{
    /// <summary>The clan feature's events on the bus ("BRITEVEX.Clan").</summary>
    public static class ClanEventBusEvents
    {
        public const string OpenClanArena = "OpenClanArena";
    }
}
