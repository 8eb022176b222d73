/*
 * Handles referral install attribution. On start it first processes conversion data that is
 * already present, then subscribes for later conversions until stop. A conversion is acted on only
 * during the first launch, and only when it carries both the referring user id and the session id.
 * It then logs an analytics event and runs the General TrackInstallationCommand through the
 * command proxy with both ids. Each handling runs through a Catch wrapper with an empty error
 * handler and the controller's stop token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params.Analytics;
using BRITEVEX.FtueReferralReward.Analytics;
using XLog;

namespace BRITEVEX.FtueReferralReward.Bootstrap
{
	public class FtueReferralRewardController : ControllerBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("FtueReferralRewardController");

		private readonly IAppsFlyer _appsFlyer;
		private readonly GenericCommandProxy _commandProxy;
		private readonly IFtueReferralInvateAnalytics _invateAnalytics;

		public FtueReferralRewardController(IAppsFlyer appsFlyer, GenericCommandProxy commandProxy, IFtueReferralInvateAnalytics invateAnalytics)
		{
			_appsFlyer = appsFlyer;
			_commandProxy = commandProxy;
			_invateAnalytics = invateAnalytics;
		}

		protected override void OnInitialize() { }

		protected override void OnStart()
		{
			// Conversion data can already be set when the controller starts, so it is handled here
			// before subscribing for later updates.
			if (_appsFlyer.ConversionData != null)
			{
				OnReferralConversionSuccess(_appsFlyer);
			}
			_appsFlyer.OnReferralConversionSuccess += OnReferralConversionSuccess;
		}

		protected override void OnStop()
		{
			_appsFlyer.OnReferralConversionSuccess -= OnReferralConversionSuccess;
		}

		protected override void OnDispose() { }

		private void OnReferralConversionSuccess(IAppsFlyer sender)
		{
			// The returned task is not awaited; StopToken is handed to the Catch wrapper along
			// with the empty error handler.
			SF.Common.TaskExtensions.Catch(Observable.FromAsync(() => HandleReferralConversionSuccess(sender.ConversionData)), _ => { }, Unit.Nothing, StopToken, null);
		}

		private async Task<Unit> HandleReferralConversionSuccess(IDictionary<string, string> conversionData)
		{
			// Only the first launch counts; on any later launch an error is logged and nothing
			// else happens.
			if (!_appsFlyer.IsFirstTimeLaunched)
			{
				Log.Error("Link has been already handled. Ignoring...");
				return Unit.Nothing;
			}

			string userId;
			// A missing user id or session id ends handling before the analytics event is logged
			// or the command runs.
			if (!conversionData.TryGetValue("smReferralUserId", out userId))
			{
				Log.Error("AppsFlayer OneLink doesn't contain smReferralUserId param");
				return Unit.Nothing;
			}
			string sessionId;
			if (!conversionData.TryGetValue("smReferralSessionId", out sessionId))
			{
				Log.Error("AppsFlayer OneLink doesn't contain smReferralSessionId param");
				return Unit.Nothing;
			}

			_invateAnalytics.LogFtueReferralRewardESEvent("ReferralInviteLinkClicked");

			var trackInstallationCommandParams = new TrackInstallationEventBusCommandParams("invite.onelink.example", userId, sessionId);
			await _commandProxy.Execute("General", "TrackInstallationCommand", trackInstallationCommandParams);

			return Unit.Nothing;
		}
	}
}
