/*
 * Base for auction flow controllers. It holds the shared services, the flow name used for asset
 * loading and error reporting, the current challenge Progress and the locked view context
 * FlowContext, and it supplies small steps that subclasses chain together. LockViewContext returns
 * a locked context or null, and ContextLocked stores that result in FlowContext;
 * ReleaseFlowContext disposes it and clears the field.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Auctions.EventStream;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.TimeChallenges.API.Service;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Auctions.Controller.Flow
{
	public abstract class AuctionsFlowControllerBase : ControllerBase
	{
		protected readonly IAuctionsService AuctionsService;
		private readonly ITimeChallengesService _timeChallengesService;
		protected readonly IAuctionsEventsListener EventsListener;
		protected readonly IControllerRunner ControllerRunner;
		protected readonly IAuctionsSyncContextProvider SyncContextProvider;
		private readonly IAuctionsAssetsLoader _assetsLoader;
		protected IViewContext FlowContext;
		protected abstract string FlowName { get; }
		protected TimeChallengeInfoModel Progress = TimeChallengeInfoModel.Empty;
		
		protected AuctionsFlowControllerBase(IAuctionsService auctionsService, ITimeChallengesService timeChallengesService, IAuctionsEventsListener eventsListener, IControllerRunner controllerRunner, IAuctionsSyncContextProvider syncContextProvider, IAuctionsAssetsLoader assetsLoader)
		{
			AuctionsService = auctionsService;
			_timeChallengesService = timeChallengesService;
			EventsListener = eventsListener;
			ControllerRunner = controllerRunner;
			SyncContextProvider = syncContextProvider;
			_assetsLoader = assetsLoader;
		}

		protected override void OnInitialize() {}

		protected override void OnStart() {}

		/// <summary>
		/// Both waits are started before chaining, so they run together; the task completes only
		/// after both have finished.
		/// </summary>
		protected Task<Unit> WaitSpinInLandscapeOrientationEnded()
		{
			var spinInMachine = SyncContextProvider.Wait(AuctionsSyncType.SpinInMachine, StopToken);
			var orientationSync = SyncContextProvider.Wait(AuctionsSyncType.OrientationChange, StopToken);
			return spinInMachine.ThenAsync(() => orientationSync, StopToken);
		}

		protected Task<bool> LoadAssets() => _assetsLoader.Load(FlowName, StopToken);

		/// <summary>
		/// The extra asset ids are loaded together with the flow's own assets.
		/// </summary>
		protected Task<bool> LoadAssets(string[] additionalAssetIds) => _assetsLoader.Load(FlowName, StopToken, additionalAssetIds);
		/// <summary>
		/// Returns null instead of locking when the view context is no longer alive, which makes
		/// ContextLocked return false.
		/// </summary>
		protected Task<IViewContext> LockViewContext()
		{
			if (!ViewContext.IsAlive)
				return Task.FromResult<IViewContext>(null);
			return ViewContext.Lock(StopToken);
		}

		/// <summary>
		/// Also acts as a setter: passing null clears FlowContext.
		/// </summary>
		protected bool ContextLocked(IViewContext context)
		{
			FlowContext = context;
			return FlowContext != null;
		}

		protected Task<AuctionsInfoModel> GetItemInfo() => AuctionsService.GetInfo(StopToken);
		protected Task<AuctionsInfoModel> RefreshAuctionInfo() => AuctionsService.RefreshInfo();
		protected bool WasAuctionInfoReceived(AuctionsInfoModel info) => info.IsValid;

		protected Task<TimeChallengeInfoModel> GetNewChallenge() => _timeChallengesService.Get("auctions");

		/// <summary>
		/// Stores the challenge even when it is Empty, and the caller's branch follows the returned
		/// flag.
		/// </summary>
		protected bool WasChallengeDataReceived(TimeChallengeInfoModel progress)
		{
			Progress = progress;
			return Progress != TimeChallengeInfoModel.Empty;
		}
		
		protected bool AuctionAvailable() => AuctionsService.InfoModel.IsAuctionReady;

		/// <summary>
		/// The null check allows repeated calls, such as a release before the flying-case animation
		/// followed by the release in Finally.
		/// </summary>
		protected void ReleaseFlowContext()
		{
			if (FlowContext != null)
			{
				FlowContext.Dispose();
				FlowContext = null;
			}
		}
		/// <summary>
		/// Reports the error under FlowName and breaks into the debugger only when one is attached.
		/// </summary>
		protected void OnException(Exception e)
		{
			EventsListener.OnError(e, FlowName);
			if (Debugger.IsAttached)
				Debugger.Break();
		}

		protected override void OnStop() {}

		protected override void OnDispose() {}
	}
}
