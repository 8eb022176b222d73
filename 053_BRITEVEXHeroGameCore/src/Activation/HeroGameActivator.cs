/*
 * Activates a hero through the service and, unless the activator was disposed while the call was
 * in flight, pushes the refreshed hero list to the notifier. It then builds the external game info
 * for that hero from the same server response and records an analytics event with its game type.
 * Any exception along the way is logged and turned into a null result, so callers get null both on
 * failure and after disposal. Dispose cancels the token source that Activate checks after its
 * await.
 */
using System;
using Core.Common.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Analytics;
using BRITEVEX.HeroGameCore.Analytics;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Common.Configuration;
using BRITEVEX.HeroGameCore.Common.ModelBuilder;
using BRITEVEX.HeroGameCore.Common.Notifier;
using BRITEVEX.HeroGameCore.Common.Service;
using BRITEVEX.HeroGameCore.Common.Service.Dto;
using XLog;

namespace BRITEVEX.HeroGameCore.Activation
{
	internal class HeroGameActivator : IHeroGameActivator, IDisposable
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HeroGameActivator));
		private readonly IHeroGameService _heroGameService;
		private readonly IHeroGameModelBuilder _heroGameModelBuilder;
		private readonly IHeroGameAnalytics _heroGameAnalytics;
		private readonly IHeroGameNotifier _heroGameNotifier;
		/// <summary>
		/// Not passed to the service call; it is only read after the await, so cancelling it in
		/// Dispose makes an in-flight Activate return null instead of notifying and tracking.
		/// </summary>
		private readonly CancellationTokenSource _disposeToken;

		public HeroGameActivator(
			IHeroGameService heroGameService,
			IHeroGameModelBuilder heroGameModelBuilder,
			IHeroGameAnalytics heroGameAnalytics,
			IHeroGameNotifier heroGameNotifier
			)
		{
			this._heroGameService = heroGameService;
			this._heroGameModelBuilder = heroGameModelBuilder;
			this._heroGameAnalytics = heroGameAnalytics;
			this._heroGameNotifier = heroGameNotifier;
			this._disposeToken = new CancellationTokenSource();
		}

		public void Dispose()
		{
			_disposeToken.Cancel();
			_disposeToken.Dispose();
		}

		public async Task<ExternalGameInfo> Activate(int heroId, string activationSource)
		{
			try
			{
				var serverResponse = await _heroGameService.ActivateHero(heroId);
				Log.Info($"{heroId} Activated");
				// Checked after the awaited call because disposal can happen while the request is
				// pending; the success log above has already been written by then.
				if (this._disposeToken.IsCancellationRequested)
				{
					return null;
				}

				// Runs before the model is built, so if BuildExternalGameInfo or the analytics
				// call throws, listeners have already received the new hero state while Activate
				// returns null.
				NotifyHeroGamesStateUpdated(serverResponse);

				var externalGameInfo = _heroGameModelBuilder.BuildExternalGameInfo(heroId, serverResponse);
				// If the builder returns null, reading GameType throws NullReferenceException,
				// which the catch below turns into a null result.
				_heroGameAnalytics.TrackPuzzleMiniGameActivation(activationSource, externalGameInfo.GameType);
				return externalGameInfo;
			}
			catch (Exception e)
			{
				Log.Error($"{heroId} activation failed: {e}");
				return null;
			}
		}

		private void NotifyHeroGamesStateUpdated(HeroesDto heroesDto)
		{
			// A null response skips the notification, but Activate still passes that null to
			// BuildExternalGameInfo.
			if (heroesDto == null)
			{
				return;
			}
			var heroes = _heroGameModelBuilder.BuildHeroesInfo(heroesDto.Heroes);
			_heroGameNotifier.NotifyHeroGamesStateUpdated(heroes);
		}
	}
}
