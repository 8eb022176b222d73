/*
 * Opens the card-info feature for a context, first disposing any tree in storage that is still
 * running, then building, storing and observing a new one. The returned task is the new tree's
 * observation, so it completes when that tree finishes.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Bootstrap;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.API.Card.Info;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command {
    class ShowCardInfoCommand : IShowCardInfoCommand {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ShowCardInfoCommand));
        
        private readonly ICardInfoFeatureStorage _storage;
        private readonly ICardInfoBuilder _builder;
        
        public ShowCardInfoCommand(ICardInfoFeatureStorage storage, ICardInfoBuilder builder) {
            _storage = storage;
            _builder = builder;
        }
        
        public Task Execute(IShowCardInfoContext context) {
            IViewContext viewContext = context.ViewContext;
            // A missing or dead view context logs an error and returns a completed task, leaving
            // the stored tree untouched.
            if (viewContext == null || !viewContext.IsAlive) {
                Log.Error("ViewContext is null or dead!");
                return TaskUtils.CompletedTask;
            }
            
            // Only an unfinished tree is disposed, and a finished one is simply overwritten below.
            if(_storage.Feature != null && !_storage.Feature.Observe().IsCompleted) {
                _storage.Feature.Dispose();
            }

            var feature = _builder.Build(context);
            _storage.Feature = feature;
            return feature.Observe();
        }
    }
}
