/*
 * Shows the cards history for a view context. A previous presentation that is still running is
 * disposed first. The new one is then built, stored, and its completion task returned.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.History.Bootstrap;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
	internal sealed class ShowCardsHistoryCommand : IShowHistoryCommand
	{
		private static readonly XLog.Logger Log = LogManager.Default.GetLogger("ShowCardsHistoryCommand");
		private readonly ICardsHistoryFeatureStorage _storage;
		private readonly ICardsHistoryBuilder _builder;

		public ShowCardsHistoryCommand(ICardsHistoryFeatureStorage storage,
			ICardsHistoryBuilder builder)
		{
			_storage = storage;
			_builder = builder;
		}
		
		public Task Execute(IViewContext viewContext)
		{
			// A null or dead context is logged and yields a completed task, so callers never wait
			// on a popup that was never built.
			if (viewContext == null || !viewContext.IsAlive)
			{
				Log.Error($"ViewContext is null or dead!");
				return Task.CompletedTask;
			}

			// Only a presentation that has not completed yet is disposed. One that has already
			// completed is simply replaced.
			if (_storage.Feature != null && !_storage.Feature.Observe().IsCompleted)
			{
				_storage.Feature.Dispose();
			}

			var rootPresentation = _builder.Build(viewContext);
			_storage.Feature = rootPresentation;
			return rootPresentation.Observe();
		}
	}
}
