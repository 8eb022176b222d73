using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Core.Crashes;

namespace ArtEngine.Core.ArtEngine
{
    /// <summary>
    /// The art engine's core parts, each as the engine's builder makes one: the math by engine version
    /// (version 1 ArtEngineCoreMath, the default; version 2 the parser-based ArtEngineCoreMath2), the
    /// messenger manager over the game's messaging service, the crash sender over the exception reporter,
    /// and the data of one run. Each engine gets its own.
    /// </summary>
    public class ArtEngineCoreModule : IModuleBootstrapper
    {
        public const int ParserMathVersion = 2;
        public const string CrashSenderInfo = "ArtEngine";

        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => new ArtEngineCrashSender(c.Resolve<IExceptionReporter>(), CrashSenderInfo))
                .As<IArtEngineCrashSender>();
            builder.RegisterType<ArtEngineCoreMath>()
                .As<IArtEngineMath>()
                .Keyed<IArtEngineMath>(ArtEngineVersion.DefaultVersion);
            builder.Register(c => new ArtEngineCoreMath2(c.Resolve<IArtEngineCrashSender>()))
                .Keyed<IArtEngineMath>(ParserMathVersion);
            builder.RegisterType<MessengerManagerBase>().As<IMessengerManager>();
        }
    }
}
