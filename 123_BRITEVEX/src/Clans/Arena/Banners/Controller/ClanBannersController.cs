/*
 * Drives the clan lobby banner strip. OnStart creates the ClanBannersView and its
 * ClanLobbyBannersPresenter and attaches the view to the arena holder, unless the user has no clan
 * role. It then subscribes to provider updates and banner expiry and loads banners once. Each load
 * queries all providers in parallel and falls back to the default provider when none return
 * banners. It keeps the five with the smallest Priority, registers their models with the
 * expiration monitor and passes them to the presenter. Clicks and shown events go to the first
 * command whose FeatureId matches the banner's.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Model;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.Provider;
using BRITEVEX.Clans.Arena.Banners.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Empty.Model;
using BRITEVEX.Clans.Arena.Banners.View;
using BRITEVEX.Clans.Arena.Banners.View.Presenter;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Clans.Arena.Banners.Controller
{
	public class ClanBannersController : UIControllerBase
	{
		/// <summary>
		/// Inputs fixed for the controller's lifetime: the node that receives the banners view, the
		/// user's role (NoRole turns banners off) and the clan id passed to every provider.
		/// </summary>
		public class Parameters
		{
			public readonly ControlNode ArenaBannersHolder;
			public readonly ClanUserRole ClanUserRole;
			public readonly string ClanId;

			public Parameters(ControlNode arenaBannersHolder, ClanUserRole clanUserRole, string clanId)
			{
				ArenaBannersHolder = arenaBannersHolder;
				ClanUserRole = clanUserRole;
				ClanId = clanId;
			}
		}

		/// <summary>
		/// Upper bound applied by SelectBanners; banners beyond it have their Content disposed.
		/// </summary>
		private const int MaxBannersCount = 5;

		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanBannersController));

		private readonly IPresenterFactory _presenterFactory;
		/// <summary>
		/// Used only as a fallback when the regular providers return no banners; the controller
		/// never subscribes to its updates.
		/// </summary>
		private readonly ClanDefaultBannerProvider _clanDefaultBannerProvider;
		private readonly IClanBannerExpirationMonitor _bannerExpirationMonitor;
		private readonly IClanBannerWasShownHandlerCommand[] _bannerWasShownHandlerCommands;
		private readonly IClanBannersProvider[] _clanBannerProviders;
		private readonly IClanBannerClickActionCommand[] _bannerClickActionCommands;
		private readonly Parameters _parameters;
		private ClanBannersView _clanBannersView;
		private IClanLobbyBannersPresenter _clanLobbyBannersPresenter;

		public event Action<ClanNavigationType> ChangeContent = _ => { };
		public event Action CloseAction = delegate { };

		public ClanBannersController(
			Parameters parameters,
			IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IPresenterFactory presenterFactory,
			IClanBannersProvider[] clanBannerProviders,
			ClanDefaultBannerProvider clanDefaultBannerProvider,
			IClanBannerExpirationMonitor bannerExpirationMonitor,
			IClanBannerWasShownHandlerCommand[] bannerWasShownHandlerCommands,
			IClanBannerClickActionCommand[] bannerClickActionCommands)
			: base(uiFactory, overlayFactory)
		{
			_presenterFactory = presenterFactory;
			_clanBannerProviders = clanBannerProviders;
			_clanDefaultBannerProvider = clanDefaultBannerProvider;
			_bannerExpirationMonitor = bannerExpirationMonitor;
			_bannerWasShownHandlerCommands = bannerWasShownHandlerCommands;
			_bannerClickActionCommands = bannerClickActionCommands;
			_parameters = parameters;
		}

		protected override void OnInitialize()
		{
		}

		/// <summary>
		/// For a NoRole user nothing is created or subscribed, so OnStop's unsubscribes and removal
		/// have nothing to act on.
		/// </summary>
		protected override async void OnStart()
		{
			if (_parameters.ClanUserRole == ClanUserRole.NoRole)
			{
				return;
			}

			// OnStart can run again after OnStop, which removes the view and clears the presenter
			// reference, so the presenter is built on every start.
			if (_clanLobbyBannersPresenter == null)
			{
				await CreateAndAddBannersPresenter();

				// If the controller stopped while the view was loading, everything created so far
				// is torn down and no subscriptions are made.
				if (!IsControllerAlive)
				{
					RemoveClanLobbyBannersPresenter();

					return;
				}
			}

			// Subscriptions come after the presenter exists, because GetAndShowBanners uses it at
			// once through GetBanners without a null check.
			_clanBannerProviders.Each(provider => provider.BannersUpdated += GetAndShowBanners);
			_bannerExpirationMonitor.BannerExpired += GetAndShowBanners;
			GetAndShowBanners();
		}

		/// <summary>
		/// Runs on start, on provider updates and on banner expiry. Models are registered with the
		/// expiration monitor before the banners are shown, so a later expiry starts another full
		/// reload through this same method.
		/// </summary>
		private async void GetAndShowBanners()
		{
			var banners = await GetBanners();

			// OnStop clears the presenter, so a stopped controller has none to show banners on.
			if (!IsControllerAlive || _clanLobbyBannersPresenter == null)
			{
				banners.Each(banner => banner?.Content?.Dispose());

				return;
			}

			_bannerExpirationMonitor.AddMonitoredBanners(banners
				.Select(banner => banner.DataModel)
				.ToArray());

			ShowBanners(banners);
		}

		/// <summary>
		/// Returns an empty array whenever the controller is no longer alive after an await.
		/// </summary>
		private async Task<IClanBannerPresenter[]> GetBanners()
		{
			Log.Info(LogCategory.Application | LogCategory.Init, $"Clans: Get Clan banners invoked");
			_clanLobbyBannersPresenter.ShowBannerLoadingAnimation();

			var banners = await GetAllBanners();

			if (!IsControllerAlive)
			{
				return Array.Empty<IClanBannerPresenter>();
			}

			// The default provider is asked only when every regular provider returned nothing or
			// failed, so the default banner is never mixed with regular ones.
			if (banners.IsNullOrEmpty())
			{
				banners = await GetDefaultBanners();

				if (!IsControllerAlive)
				{
					return Array.Empty<IClanBannerPresenter>();
				}
			}

			_clanLobbyBannersPresenter?.HideBannerLoadingAnimation();

			return SelectBanners(banners);
		}

		private void ShowBanners(IClanBannerPresenter[] banners)
		{
			Log.Info(LogCategory.Application | LogCategory.Init, $"Clans: Show Clan banners invoked");
			_clanLobbyBannersPresenter.ShowBanners(banners);
		}

		/// <summary>
		/// Returns all successful, non-empty provider results joined in provider order.
		/// </summary>
		private async Task<IClanBannerPresenter[]> GetAllBanners()
		{
			var gettingBannerTasks = new System.Collections.Generic.List<Task<IClanBannerPresenter[]>>();

			foreach (var provider in _clanBannerProviders)
			{
				gettingBannerTasks.Add(provider.GetBanners(_parameters.ClanId, StopToken));
			}

			// All providers are queried in parallel; a faulted task is logged and only the
			// providers that completed contribute banners.
			try
			{
				await Task.WhenAll(gettingBannerTasks);
			}
			catch (Exception e)
			{
				Log.Info(LogCategory.Application | LogCategory.Init, $"Clans: Clan banners request failed: {e}");
			}

			var banners = new System.Collections.Generic.List<IClanBannerPresenter>();

			foreach (var task in gettingBannerTasks)
			{
				// Task.WhenAll waits for every task even when one faults, so every task has
				// finished by this point and its Status can be read.
				if (task.Status == TaskStatus.RanToCompletion && !task.Result.IsNullOrEmpty())
				{
					banners.AddRange(task.Result);
				}
			}

			if (!IsControllerAlive)
			{
				banners.Each(banner => banner?.Content?.Dispose());

				return Array.Empty<IClanBannerPresenter>();
			}

			return banners.ToArray();
		}

		/// <summary>
		/// Exceptions from the default provider are logged and give an empty array, so they do not
		/// reach the async void caller.
		/// </summary>
		private async Task<IClanBannerPresenter[]> GetDefaultBanners()
		{
			IClanBannerPresenter[] banners;

			try
			{
				banners = await _clanDefaultBannerProvider.GetBanners(_parameters.ClanId, StopToken);
			}
			catch (Exception e)
			{
				Log.Info(LogCategory.Application | LogCategory.Init, $"Clans: Default Clan banner request failed: {e}");

				return Array.Empty<IClanBannerPresenter>();
			}

			if (!IsControllerAlive)
			{
				banners?.Each(banner => banner?.Content?.Dispose());

				return Array.Empty<IClanBannerPresenter>();
			}

			return banners;
		}

		private IClanBannerPresenter[] SelectBanners(IClanBannerPresenter[] banners)
		{
			// OrderBy is ascending and stable, so the smallest Priority comes first and equal
			// priorities keep provider order. Example: priorities 3, 1, 5, 1, 2, 4, 6 keep 1, 1,
			// 2, 3, 4 and dispose the banners with 5 and 6.
			var orderedByPriorityBanners = banners.OrderBy(banner => banner.Priority).ToArray();
			var selectedBanners = new System.Collections.Generic.List<IClanBannerPresenter>();

			for (var i = 0; i < orderedByPriorityBanners.Length; i++)
			{
				var banner = orderedByPriorityBanners[i];

				if (i < MaxBannersCount)
				{
					selectedBanners.Add(banner);
				}
				else
				{
					banner.Content.DisposeIfNotNull();
				}
			}

			return selectedBanners.ToArray();
		}

		private async Task CreateAndAddBannersPresenter()
		{
			_clanBannersView = await UIFactory.CreateAndInitializeAsync<ClanBannersView>(StopToken);

			if (!IsControllerAlive)
			{
				// The view was created but never attached. The field stays set, and the parent
				// check in RemoveClanLobbyBannersPresenter keeps the view from being removed a
				// second time.
				_clanBannersView.DisposeIfNotNull();

				return;
			}

			_clanLobbyBannersPresenter = _presenterFactory.CreateWithParam<ClanLobbyBannersPresenter, ClanBannersView, CancellationToken>(_clanBannersView, StopToken);

			_clanLobbyBannersPresenter.BannerClicked += OnBannerClicked;
			_clanLobbyBannersPresenter.BannerWasShown += OnBannerWasShown;
			_parameters.ArenaBannersHolder.AddChild(_clanBannersView);
		}

		private async void OnBannerClicked(IClanBannerPresenter bannerPresenter)
		{
			// Only the first command whose FeatureId matches runs; a banner without a matching
			// command does nothing when clicked.
			var clickActionCommand = _bannerClickActionCommands.FirstOrDefault(command => command.FeatureId == bannerPresenter.FeatureId);
			if (clickActionCommand == null)
			{
				return;
			}
			
			var clickActionResult = await clickActionCommand.Execute(this, _parameters.ClanId, bannerPresenter.DataModel);
			// The controller may have stopped while the command ran, and then its result is
			// ignored.
			if (!IsControllerAlive)
			{
				return;
			}
			
			HandleClickActionResult(clickActionResult);
		}

		private void HandleClickActionResult(ClanBannerClickActionResult result)
		{
			// Only Close and ChangeScreenToWall raise an event; any other result is ignored.
			switch (result)
			{
				case ClanBannerClickActionResult.Close:
					CloseAction();

					break;
				case ClanBannerClickActionResult.ChangeScreenToWall:
					ChangeContent(ClanNavigationType.Wall);

					break;
			}
		}

		private void OnBannerWasShown(IClanBannerPresenter bannerPresenter)
		{
			var bannerShownHandlerCommand = _bannerWasShownHandlerCommands.FirstOrDefault(command => command.FeatureId == bannerPresenter.FeatureId);
			if (bannerShownHandlerCommand == null)
			{
				return;
			}

			var currentBannerModel = bannerPresenter.DataModel;
			var nextBanner = _clanLobbyBannersPresenter.GetNextBanner();
			// When there is no next banner, the command gets a new ClanEmptyBannerModel instead of
			// null.
			var nextBannerDataModel = nextBanner?.DataModel ?? new ClanEmptyBannerModel();

			bannerShownHandlerCommand.Execute(currentBannerModel, nextBannerDataModel);
		}

		/// <summary>
		/// Unhooks the presenter events, then detaches and disposes the view only if it is still in
		/// the holder. Both references are cleared so the next OnStart builds them again.
		/// </summary>
		private void RemoveClanLobbyBannersPresenter()
		{
			if (_clanLobbyBannersPresenter != null)
			{
				_clanLobbyBannersPresenter.BannerClicked -= OnBannerClicked;
				_clanLobbyBannersPresenter.BannerWasShown -= OnBannerWasShown;
			}

			if (_clanBannersView != null && _clanBannersView.Parent == _parameters.ArenaBannersHolder)
			{
				_parameters.ArenaBannersHolder.RemoveChild(_clanBannersView, ComponentRemoveMode.Dispose);
			}

			_clanBannersView = null;
			_clanLobbyBannersPresenter = null;
		}

		/// <summary>
		/// Called only from OnDispose. Each regular provider is unsubscribed and disposed, then the
		/// default provider is disposed.
		/// </summary>
		private void RemoveBannerProviders()
		{
			foreach (var provider in _clanBannerProviders)
			{
				provider.BannersUpdated -= GetAndShowBanners;
				provider.DisposeIfNotNull();
			}

			_clanDefaultBannerProvider.DisposeIfNotNull();
		}

		protected override void OnStop()
		{
			// Provider and expiry subscriptions are removed on stop and made again on the next
			// start, and the view is torn down.
			_clanBannerProviders.Each(provider => provider.BannersUpdated -= GetAndShowBanners);
			_bannerExpirationMonitor.BannerExpired -= GetAndShowBanners;
			RemoveClanLobbyBannersPresenter();
		}

		/// <summary>
		/// Unsubscribes from expiry before disposing the monitor, then releases the providers.
		/// </summary>
		protected override void OnDispose()
		{
			_bannerExpirationMonitor.BannerExpired -= GetAndShowBanners;
			_bannerExpirationMonitor.Dispose();

			RemoveBannerProviders();
		}
	}
}
