// Stand-in for the framework's log categories (SF.Common.Logging): flags, so that a message may be filed under several.
namespace SF.Common.Logging
{
    [System.Flags]
    public enum LogCategory
    {
        Application = 1,
        ThirdParty = 1 << 1,
        UiEngine = 1 << 2,
        Feature = 1 << 3,
        Api = 1 << 4,
        Social = 1 << 5,
        Machine = 1 << 6,
        Init = 1 << 7,
        Payments = 1 << 8,
        Event = 1 << 9,
        Resources = 1 << 10,
        /// <summary>The player's account: sign-in and linking (068's adapters).</summary>
        Account = 1 << 11,
        Network = 1 << 12,
        /// <summary>The machines' core (064's slot root, 125/Machines' bonus controller, spin provider and spin config).</summary>
        Core = 1 << 13,
        Dispose = 1 << 14,
        /// <summary>A view or controller created, or removed (125/SlotoHeroes's widget).</summary>
        Create = 1 << 16,
        Delete = 1 << 17,
        Messaging = 1 << 15
    }
}
