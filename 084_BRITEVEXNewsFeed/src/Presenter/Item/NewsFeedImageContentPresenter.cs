/*
 * Shows the image for one news-feed image item. When the view's model changes to an image item
 * with a new URL, the view is cleared. If the image is already stored, a sprite sheet is loaded on
 * a background task; otherwise the load waits for the storage monitor to report that URL as
 * stored. _currentUrl is checked both before and after the load, so a result that arrives for an
 * older URL is dropped. Load failures are logged and reported for the matching user message, and
 * both event subscriptions are removed in OnViewDispose.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventStreaming;
using Monosyne.Sprite;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.Presenters.Presenter;
using XLog;
namespace BRITEVEX.NewsFeed.Presenter.Item
{
	public class NewsFeedImageContentPresenter : PresenterBase<INewsFeedImageContentView>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedImageContentPresenter");

		private readonly NewsFeedSpriteSheetsProvider _spriteSheetsProvider;

		private readonly INewsFeedImagesStorageMonitor _imagesStorageMonitor;

		private readonly IUserMessagesRepository _userMessagesRepository;

		private readonly NewsFeedEventStreamLogger _eventStreamLogger;

		private readonly CancellationToken _popupCancellationToken;

		/// <summary>
		/// Stays empty until the first image model arrives. It is compared with incoming model URLs
		/// and with stored-image URLs.
		/// </summary>
		private String _currentUrl = String.Empty;

		public NewsFeedImageContentPresenter(PresenterParameters parameters, CancellationToken popupCancellationToken, NewsFeedSpriteSheetsProvider spriteSheetsProvider, INewsFeedImagesStorageMonitor imagesStorageMonitor, IUserMessagesRepository userMessagesRepository, NewsFeedEventStreamLogger eventStreamLogger) : base(parameters)
		{
			this._spriteSheetsProvider = spriteSheetsProvider;
			this._imagesStorageMonitor = imagesStorageMonitor;
			this._userMessagesRepository = userMessagesRepository;
			this._eventStreamLogger = eventStreamLogger;
			this._popupCancellationToken = popupCancellationToken;
			base.View.ModelUpdated += this.ModelUpdatedDecorate;
			this._imagesStorageMonitor.ImageStored += this.OnImageStored;
		}

		private void ModelUpdatedDecorate(NewsFeedItemModelBase model)
		{
			this.ModelUpdated(model as NewsFeedImageInAppItemModel);
		}

		private void ModelUpdated(NewsFeedImageInAppItemModel model)
		{
			if (model == null)
			{
				return;
			}
			// Repeated updates for the same URL skip the clear and reload, so an image that is
			// shown or loading is not restarted.
			if (this._currentUrl == model.Url)
			{
				return;
			}
			this._currentUrl = model.Url;
			// Clearing first keeps the previous item's image from showing while the new one loads
			// or waits to be stored.
			base.View.CleanImage();
			// When the image is not stored yet, nothing loads here; OnImageStored starts the load
			// once this URL is reported.
			if (this._imagesStorageMonitor.Contains(this._currentUrl))
			{
				// The lambda reads _currentUrl when the task runs, not when it is queued, so a URL
				// change in between loads the newer URL.
				Task.Run(() => this.ProvideImageFromCache(this._currentUrl), this._popupCancellationToken);
			}
		}

		private void OnImageStored(String url)
		{
			if (this._currentUrl == url)
			{
				Task.Run(() => this.ProvideImageFromCache(this._currentUrl), this._popupCancellationToken);
			}
		}

		private async Task ProvideImageFromCache(String url)
		{
			SpriteFrameSheet spriteSheet;
			try
			{
				spriteSheet = await this._spriteSheetsProvider.GetSpriteSheet(url, this._popupCancellationToken);
			}
			catch (OperationCanceledException)
			{
				// A cancelled popup ends the load quietly, with no error log and no failure event.
				return;
			}
			catch (Exception ex)
			{
				NewsFeedImageContentPresenter.Log.Error("Failed to get sprite sheet. " + ex.Message, null);
				this.LogFailed(url);
				return;
			}
			// The model may have switched to another URL during the await; in that case the loaded
			// sheet is discarded.
			if (this._currentUrl == url)
			{
				base.View.SetImage(spriteSheet);
			}
		}

		private void LogFailed(String url)
		{
			// Only a news-feed message whose Url matches gets a load-fail event; with no match,
			// nothing is reported.
			UserMessageModel userMessageModel = this._userMessagesRepository.NewsFeed.FirstOrDefault((UserMessageModel inApp) => inApp.Url == url);
			if (userMessageModel != null)
			{
				this._eventStreamLogger.LogLoadFailNewsFeedMessage(userMessageModel);
			}
		}

		protected override void OnViewDispose()
		{
			base.View.ModelUpdated -= this.ModelUpdatedDecorate;
			this._imagesStorageMonitor.ImageStored -= this.OnImageStored;
			base.OnViewDispose();
		}
	}
}
