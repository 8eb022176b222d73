/*
 * Shows the wild card feature for a request. It stops if the view context is null or dead,
 * disposes a stored feature that is still running, then builds a new one and stores it in the
 * shared storage. It returns the new feature's completion task.
 */
using System.Threading.Tasks;
using Core;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Bootstrap;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Command
{
	internal class ShowWildCardCommand : IShowWildCardCommand
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ShowWildCardCommand));
		
		private readonly IWildCardFeatureStorage _storage;
		private readonly IWildCardBuilder _builder;

		public ShowWildCardCommand(IWildCardFeatureStorage storage, IWildCardBuilder builder)
		{
			_storage = storage;
			_builder = builder;
		}
		
		public Task Execute(IShowWildCardContext context)
		{
			var viewContext = context.ViewContext;
			if (viewContext == null || viewContext.IsAlive == false)
			{
				Log.Error("ViewContext is null or dead!");
				return Task.CompletedTask;
			}
			
			// Only an unfinished feature is disposed; one whose Observe task has already completed
			// is just replaced.
			if (_storage.Feature != null && !_storage.Feature.Observe().IsCompleted)
			{
				_storage.Feature.Dispose();
			}
			
			var feature = _builder.Build(context);
			_storage.Feature = feature;

			return feature.Observe();
		}
	}
}
