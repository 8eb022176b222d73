/*
 * Exposes connection state through Connected and Disconnected events and an IsConnected flag, plus
 * typed per-topic subscriptions that return an IDisposable; the replay mode defaults to None.
 */
using System;
using Messaging;

namespace BRITEVEX.SlotoCardsV2.Common.Helper
{
    public interface IMessagingService
    {
        event Action Connected;
        event Action<MessagingDisconnectedEventArgs> Disconnected;
        bool IsConnected { get; }

        IDisposable Subscribe<TPayload>(Func<TPayload, bool> handler, string topic, MessageReplayMode replayMode = MessageReplayMode.None);
    }
}
