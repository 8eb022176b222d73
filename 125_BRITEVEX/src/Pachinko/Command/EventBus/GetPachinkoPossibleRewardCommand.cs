/*
 * Answers the max-win request. It loads a preview board and reads the jackpot ball count and the
 * mini jackpot pins. It returns the total coin reward together with the ball count, up to two mini
 * jackpot icons and one tooltip text per pin that has rewards. When the board has no usable
 * jackpot or too few mini jackpots, it returns only the coin total. Icon loading and tooltip
 * building each check the request's cancellation token and leave their part empty or partial when
 * it fires.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Pachinko.API;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using BRITEVEX.Pachinko.View.Tooltips;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command.Startup;

namespace BRITEVEX.Pachinko.Command.EventBus
{
	[UsedImplicitly]
	public class GetPachinkoPossibleRewardCommand : EventBusCommand<GetPachinkoRewardsCommandParams>
	{
		private const int MinimumJackpotBalls = 1;
		private const int RequiredMiniJackpots = 2;

		private readonly PachinkoService _pachinkoService;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly PachinkoTooltipTextProviderFacade _textProvider;
		private readonly ICommandFactory _commandFactory;

		public GetPachinkoPossibleRewardCommand(
			ResponseWithTopic responseWithTopic,
			IEventBusService busService,
			PachinkoService pachinkoService,
			IRemoteAssetsHandler assetsHandler,
			PachinkoTooltipTextProviderFacade textProvider,
			ICommandFactory commandFactory
		)
			: base(responseWithTopic, busService)
		{
			_pachinkoService = pachinkoService;
			_assetsHandler = assetsHandler;
			_textProvider = textProvider;
			_commandFactory = commandFactory;
		}

		protected override async Task ProcessCommand(GetPachinkoRewardsCommandParams requestData)
		{
			PachinkoGameModel pachinkoPreviewConfig = await _pachinkoService.GetPreviewConfig(requestData.RequestDto);

			// Only the first jackpot pin is read, and only its reward with SkuId 968002. A missing
			// pin or reward leaves the amount null.
			PachinkoRewardPinModel jackpotPin = pachinkoPreviewConfig.RewardPins.FirstOrDefault(p => p.Type == SpecialPinType.Jackpot);
			int? jackpotBallsAmount = jackpotPin?.Rewards.FirstOrDefault(r => r.SkuId == 968002)
				?.GetReward<PachinkoAddJackpotBallsRewardModel>().Amount;

			// Sorted by Id, so the icons come from the lowest-numbered pins.
			PachinkoRewardPinModel[] miniJackpotPins = pachinkoPreviewConfig.RewardPins
				.Where(p => p.Type == SpecialPinType.Sku)
				.OrderBy(p => p.Id)
				.ToArray();

			// Example: a jackpot of 0 balls, or one of 3 balls with a single Sku pin, takes this
			// branch and returns zero balls with empty icon and tooltip arrays.
			if (!jackpotBallsAmount.HasValue || jackpotBallsAmount < MinimumJackpotBalls || miniJackpotPins.Length < RequiredMiniJackpots)
			{
				Result = new PachinkoPossibleRewardModel(pachinkoPreviewConfig.TotalCoinsReward, 0, Core.Utils.Array<AbstractNode>.Empty, Core.Utils.Array<string>.Empty);
				return;
			}

			// With SkipViews the list stays null and the result gets null icons. Otherwise a
			// failed asset request or a cancellation leaves the list empty.
			List<AbstractNode> miniJackpotRewardIcons = requestData.SkipViews
				? null
				: new List<AbstractNode>();

			if (!requestData.SkipViews && await _assetsHandler.RequestAndWait("PachinkoSKUsIcons", requestData.StopToken) &&
			    !requestData.StopToken.IsCancellationRequested)
			{
				miniJackpotRewardIcons = await GetCustomizedMiniJackpotIcons(miniJackpotPins, requestData.StopToken);
			}

			string[] tooltips = Core.Utils.Array<string>.Empty;
			if (!requestData.StopToken.IsCancellationRequested)
			{
				tooltips = await GetTooltipTexts(pachinkoPreviewConfig.RewardPins, requestData.StopToken, requestData.Texts);
			}

			Result = new PachinkoPossibleRewardModel(
				pachinkoPreviewConfig.TotalCoinsReward,
				jackpotBallsAmount.Value,
				miniJackpotRewardIcons?.ToArray(),
				tooltips
			);
		}

		private async Task<List<AbstractNode>> GetCustomizedMiniJackpotIcons(
			PachinkoRewardPinModel[] miniJackpotPins,
			CancellationToken stopToken
		)
		{
			List<AbstractNode> miniJackpotRewardIcons = new List<AbstractNode>();
			int i = 0;
			// Stops after two icons or when the pins run out. Null icons are skipped, so later
			// pins are tried: pins A, B and C where B yields null give icons for A and C.
			while (i < miniJackpotPins.Length && miniJackpotRewardIcons.Count < RequiredMiniJackpots)
			{
				AbstractNode icon = await _commandFactory.Get<PachinkoPrepareMiniJPIconsCommand>().Execute(miniJackpotPins[i].Rewards, stopToken);
				// On cancellation the icon just built is disposed, and the icons gathered so far
				// are returned.
				if (stopToken.IsCancellationRequested)
				{
					icon.DisposeIfNotNull();
					break;
				}
				if (icon != null)
					miniJackpotRewardIcons.Add(icon);
				i++;
			}

			return miniJackpotRewardIcons;
		}

		private async Task<string[]> GetTooltipTexts(
			PachinkoRewardPinModel[] pinModels,
			CancellationToken cancellationToken,
			IPachinkoTextProvider texts
		)
		{
			// Uses all reward pins, not only the mini jackpot ones, ordered by Id. Pins without
			// rewards produce no entry.
			PachinkoRewardPinModel[] sortedPins = pinModels
				.OrderBy(m => m.Id)
				.ToArray();
			List<string> tooltipTexts = new List<string>();
			foreach (PachinkoRewardPinModel sortedPin in sortedPins)
			{
				if (sortedPin.Rewards.Length == 0)
					continue;

				string currentTexts = await GetTooltipText(sortedPin.Rewards, sortedPin.RequiredHits, sortedPin.Hits, cancellationToken, texts);
				// Cancellation discards the texts already built and returns an empty array.
				if (cancellationToken.IsCancellationRequested)
					return Core.Utils.Array<string>.Empty;
				tooltipTexts.Add(currentTexts);
			}

			return tooltipTexts.ToArray();
		}

		private async Task<string> GetTooltipText(
			PachinkoRewardModel[] rewards,
			int totalHits,
			int currentHits,
			CancellationToken stopToken,
			IPachinkoTextProvider texts
		)
		{
			// Reward sets that contain SkuId 968002 use the bottom tooltip template, and all
			// others use the top one.
			PachinkoTooltipTextTemplate tooltipTextTemplate =
				rewards.Any(r => r.SkuId == 968002)
					? await _textProvider.GetBottomTooltipText(rewards, false, false, stopToken, texts)
					: await _textProvider.GetTopTooltipText(rewards, false, false, stopToken, texts);
			// The pin's RequiredHits and Hits become totalHits and currentHits in the formatted
			// text. Cancellation returns an empty string instead.
			return stopToken.IsCancellationRequested ? string.Empty : _textProvider.FormatString(tooltipTextTemplate, rewards, totalHits, currentHits, texts, false);
		}
	}
}
