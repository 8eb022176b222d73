// Stand-in for the messaging library's replay modes: what a new subscriber gets of the messages already received.
namespace Messaging
{
    public enum MessageReplayMode
    {
        NoReplay,
        ReplayAll,
        ReplayLast,

        /// <summary>The name 047's double mini-game service gives ReplayLast: the offer sent before it subscribed.</summary>
        LastWithRelated = ReplayLast,

        /// <summary>The name some subscribers give ReplayLast.</summary>
        LastReceived = ReplayLast,

        /// <summary>The name 125's restore-your-balance service gives ReplayLast: the most recent offer.</summary>
        ReplayLatest = ReplayLast,

        /// <summary>The name 125/SlotoHeroes's service gives ReplayLast: the latest message handed over on subscribing.</summary>
        EnabledWithLatestDelivery = ReplayLast,

        /// <summary>The name 125's second currency balance service gives ReplayLast.</summary>
        ReplayLastMessage = ReplayLast,

        /// <summary>The messages received in this session: all that the messenger holds, as ReplayAll.</summary>
        CurrentSession = ReplayAll,

        /// <summary>The messages waiting are handed over once the subscriber is in, as ReplayAll (125's mission progress).</summary>
        QueryDeferred = ReplayAll,

        /// <summary>The name 125's personal jackpots service gives ReplayLast: the last prize-pool update of the group.</summary>
        LastAndPreRelease = ReplayLast,

        /// <summary>No replay asked: only messages from now on, as NoReplay (109's trophies notifications).</summary>
        Undefined = NoReplay,

        /// <summary>The name 122's board progress service gives ReplayLast: the latest progress message straight away.</summary>
        InitialLatest = ReplayLast,
        /// <summary>The name 044's communal jackpot service gives ReplayLast: the last pushed pool update or game-ready notice.</summary>
        ReplayLastItem = ReplayLast,
        /// <summary>The messages already received are handed over once the subscriber is in, as ReplayAll (125's level rush).</summary>
        AwaitReplayed = ReplayAll,
        /// <summary>The name 123's bingo board watch gives ReplayLast: the last stored message of its type.</summary>
        PersistentAndOnlyLastOne = ReplayLast,
        /// <summary>The name 123's album messaging helper gives NoReplay: only messages from now on.</summary>
        None = NoReplay,
        /// <summary>Every message, those before the subscription too, as ReplayAll (125's level map service).</summary>
        AllMessages = ReplayAll,
        /// <summary>The messages cached before the subscription are handed over, as ReplayAll (042's tournament win notices).</summary>
        ReplayCached = ReplayAll,
        /// <summary>The latest message straight away, as ReplayLast (126's machine 502 info board).</summary>
        ReceiveTopStrategy = ReplayLast,
        /// <summary>No recent message replayed: only messages from now on, as NoReplay (125/Stories' choice unlocks).</summary>
        NoneRecent = NoReplay,
        /// <summary>Only messages from now on, those before the subscription may be lost, as NoReplay (125/Auctions' collected items).</summary>
        MessageMightBeLost = NoReplay,
        /// <summary>The name 125's pick game messages give ReplayLast: the latest progress or extra picks message.</summary>
        Latest = ReplayLast,
        DontReplay = NoReplay,
        /// <summary>Kept and handed at once to a later subscriber, as ReplayLast (125/CasinoGuard's challenge messages).</summary>
        ReplayDirectly = ReplayLast,
        /// <summary>The most recent message, as ReplayLast (125/CasinoBonusBL's pushed multiplier).</summary>
        Last = ReplayLast,
        /// <summary>No replay: only messages from now on, as NoReplay (125/XHunt's progress pushes).</summary>
        Disabled = NoReplay,

        /// <summary>The name 125/Dashes' regular challenges give ReplayLast: the latest challenges state.</summary>
        Replay = ReplayLast,
    }
}
