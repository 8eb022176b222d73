/*
 * Sends each completed set to the first of three load handlers that claims it, tried in a fixed
 * order: shiny, then clans, then regular. A handler claims a set by returning true. The regular
 * handler is the fallback that receives each set the first two decline, and its own result is
 * ignored.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Loading.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Loading.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Loading.Handler;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common
{
    internal class SetCompletionLoadHandler : ISetCompletionLoadHandler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionLoadHandler));

        private readonly IRegularSetCompletedLoadHandler _regularSetCompletedLoadHandler;
        private readonly IClansSetCompletedLoadHandler _clansSetCompletedLoadHandler;
        private readonly IShinySetCompletedLoadHandler _shinySetCompletedLoadHandler;

        public SetCompletionLoadHandler(
            IRegularSetCompletedLoadHandler regularSetCompletedLoadHandler,
            IClansSetCompletedLoadHandler clansSetCompletedLoadHandler,
            IShinySetCompletedLoadHandler shinySetCompletedLoadHandler)
        {
            _regularSetCompletedLoadHandler = regularSetCompletedLoadHandler;
            _clansSetCompletedLoadHandler = clansSetCompletedLoadHandler;
            _shinySetCompletedLoadHandler = shinySetCompletedLoadHandler;
        }

        public void HandleCompletedSets(SetCompletionInfo[] completedSets)
        {
            // A null entry is logged and skipped so that it does not stop the remaining sets from
            // being handled.
            foreach (var completedSet in completedSets)
            {
                if (completedSet == null)
                {
                    Log.Error("Missing info about Completed Set.");
                    continue;
                }
                HandleCompletedSet(completedSet);
            }
        }

        /// <summary>
        /// Order matters: a set the shiny handler accepts is never offered to the clans or regular
        /// handler, and one the clans handler accepts never reaches the regular handler.
        /// </summary>
        private void HandleCompletedSet(SetCompletionInfo completedSet)
        {
            if (_shinySetCompletedLoadHandler.HandleCompletedSet(completedSet))
            {
                return;
            }
            if (_clansSetCompletedLoadHandler.HandleCompletedSet(completedSet))
            {
                return;
            }
            _regularSetCompletedLoadHandler.HandleCompletedSet(completedSet);
        }
    }
}
