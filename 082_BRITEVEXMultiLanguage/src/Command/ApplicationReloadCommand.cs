/*
 * Handles a reload request for a language; Execute only writes an info log entry naming the
 * language.
 */
using SF.Common.Logging;
using XLog;
using LogCategory = SF.Common.Logging.LogCategory;

namespace BRITEVEX.MultiLanguage.Command
{
    public class ApplicationReloadCommand : IApplicationReloadCommand
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(ApplicationReloadCommand));

        public void Execute(string language)
        {
            Logger.Info(LogCategory.Application, $"Application reloading with language: {language}");
        }
    }
}
