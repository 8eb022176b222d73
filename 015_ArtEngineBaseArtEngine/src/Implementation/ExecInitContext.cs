/*
 * Carries the shared services handed to each executor at construction. The constructor sets only
 * math and the crash sender, and the other public fields stay null until some other code assigns
 * them.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ApiCommunication.API.Infra.Conveyor;
using Monosyne;
using EventBus;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;

namespace ArtEngine.Base.ArtEngine.Implementation
{
    public class ExecInitContext
    {
        public IResourceManager ResourceManager;
        public IEventBusService Publisher;
        public IFramePulse Pulse;
        public IArtEngineMath Math;
        public IRequestConveyor RequestConveyor;
        public IGameSession GameSession;
        public IServerCommunicatorBuilder CommunicatorBuilder;
        public IArtEngineCrashSender Sender;
        public List<IArtEngineBuilder> Builders;

        public ExecInitContext(IArtEngineMath math, IArtEngineCrashSender artEngineCrashSender)
        {
            Math = math;
            Sender = artEngineCrashSender;
        }

        /// <summary>
        /// This is a single static instance, so any field assigned on it is seen by every user of
        /// Empty.
        /// </summary>
        public static ExecInitContext Empty = new ExecInitContext(new ArtEngineCoreMath(), ArtEngineCrashSender.DefaultArtEngineCrashSender);
    }
}
