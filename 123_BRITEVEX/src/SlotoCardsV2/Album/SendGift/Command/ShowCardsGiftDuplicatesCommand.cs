/*
 * Opens the gift-duplicates presentation for a context and returns a task holding the presenter's
 * int array result. Shared storage tracks one presentation at a time. An earlier one that has not
 * completed is disposed, then the new one is built and stored.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Bootstrap;
using BRITEVEX.SlotoCardsV2.API.SendGift;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
	internal class ShowCardsGiftDuplicatesCommand : IShowCardsGiftDuplicatesCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("ShowCardsGiftDuplicatesCommand");

		private readonly ICardsSendGiftFeatureStorage _storage;
		private readonly ICardsSendGiftBuilder _builder;

		public ShowCardsGiftDuplicatesCommand(ICardsSendGiftFeatureStorage storage,
			ICardsSendGiftBuilder builder)
		{
			_storage = storage;
			_builder = builder;
		}

		public Task<int[]> Execute(ISendCardGiftContext context)
		{
			// A missing or dead view context yields an empty array without building a
			// presentation.
			if (context.ViewContext is null || !context.ViewContext.IsAlive)
			{
				Log.Error("ViewContext is null or dead!");
				return Task.FromResult(Array.Empty<int>());
			}

			if (!(_storage.Feature is null) && !_storage.Feature.Observe().IsCompleted)
			{
				_storage.Feature.Dispose();
			}
			
			var instance = _builder.Build(context);
			
			_storage.Feature = instance;

			return instance.ObserveWithResult();
		}
	}
}
