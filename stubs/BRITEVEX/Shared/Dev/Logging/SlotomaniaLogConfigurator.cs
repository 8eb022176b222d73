// Stand-in for the framework's developer log configuration: every entry from Debug up also goes to the console.
using XLog;
using XLog.NET.Targets;

namespace BRITEVEX.Shared.Dev.Logging
{
    public static class SlotomaniaLogConfigurator
    {
        public static void AddExtraTargets(LogConfig config)
        {
            config.AddTarget(LogLevel.Debug, LogLevel.Fatal, new ConsoleTarget());
        }
    }
}
