/*
 * Opens the payment page feature info popup as a tutorial step. It first waits for the skin's
 * remote assets, then checks whether the tutorial is still pending, and returns false if either
 * check fails. Otherwise it advances the tutorial and asks the FeatureInfo module, through the
 * generic command proxy, to open the popup in a child view context. A failure from that remote
 * call is swallowed, so the result is true once the tutorial step has been processed.
 */
using System.Threading;
using System.Threading.Tasks;
using Facebook.Common;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.Service;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.API.Context;
using EventBus.Extensions.RemoteApi;
using Monosyne.Scene.V3;
using BRITEVEX.PaymentPageFacelift.FeatureInfo.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Api;
using ViewContext = SF.Common.UI.ViewContext;

namespace BRITEVEX.PaymentPageFacelift.FeatureInfo.Command
{
	public class OpenFeatureInfoTutorialCommand : IOpenFeatureInfoTutorialCommand
	{
		private const string PaymentTutorialType = "paymentFeatureInfoTutorial";
		
		private readonly GenericCommandProxy _commandProxy;
		private readonly ITutorialServiceProxy _tutorialServiceProxy;
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;

		public OpenFeatureInfoTutorialCommand(
			GenericCommandProxy commandProxy,
			ITutorialServiceProxy tutorialServiceProxy,
			IRemoteAssetsHandler remoteAssetsHandler)
		{
			_commandProxy = commandProxy;
			_tutorialServiceProxy = tutorialServiceProxy;
			_remoteAssetsHandler = remoteAssetsHandler;
		}

		public async Task<bool> Execute(IViewContext context, CancellationToken stopToken)
		{
			// The popup starts at fade 0 and targets 1 without an animated fade, while other
			// animations stay enabled.
			var showingBehavior = new ViewContext.GenericShowingBehavior<AbstractNode>
			{
				Flags = ViewContext.ShowingBehaviorOptions.KeepAnimationsEnabled,
				FadeSettings =
				{
					InitialFadeCoefficient = 0,
					FadeCoefficient = 1,
					Animate = false
				}
			};

			// Assets are requested before the tutorial check, so they are fetched even when no
			// tutorial is pending.
			var assetsLoaded = await _remoteAssetsHandler.RequestAndWait(PaymentPageFeatureInfoConstants.SkinId, stopToken);
			// HasTutorial is awaited first; when it is false the assets result is not looked at
			// and the method returns false.
			if (!await _tutorialServiceProxy.HasTutorial(PaymentTutorialType) || !assetsLoaded)
			{
				return false;
			}
			
			// The step is processed before the popup opens, so it counts even if opening later
			// fails.
			_tutorialServiceProxy.ProcessStep(PaymentTutorialType);
			var featureContext = new FeatureInfoContext(context.CreateChild(), PaymentPageFeatureInfoConstants.SkinId, showingBehavior);
			// Catch discards any error and yields Unit.Nothing, so a failed open still returns
			// true.
			await _commandProxy.Execute("BRITEVEX.FeatureInfo", "OpenFeatureInfo", featureContext)
				.Catch(_ => { }, Unit.Nothing, stopToken);

			return true;
		}
	}
}
