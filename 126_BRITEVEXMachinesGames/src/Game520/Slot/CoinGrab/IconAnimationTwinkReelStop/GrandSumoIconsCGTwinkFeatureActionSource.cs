/*
 * Plays a twink animation over coin icons on respins. OnInitialize caches the
 * "feature_holder_coingrab" holder, the bet manager, a range formatter and the scatter bucks reel
 * infos, and AnimFunc depends on all of them. Each AnimFunc call fetches the coins resource and
 * filters the DTO icons. It then runs a series: attach, show, position the icons, animate them
 * with sound, and return to "default". Each icon shows the total bet times the first multiplier
 * found for its reel and icon id.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimationTwinkReelStop
{
	public class GrandSumoIconsCGTwinkFeatureActionSource : FeatureActionSourceBase
	{
		private readonly ISlotComponents520Configuration _configuration;
		private ContainerNode _holder;
		private BetManager BetManager;
		private RangeFormatContainer _formatter;

		/// <summary>
		/// Reassigned on every AnimFunc call. The state lambdas in AnimFunc read this field when
		/// they run, not when they are built.
		/// </summary>
		private ResourceReference _finishResource;
		/// <summary>
		/// The only lookup source for GetMultipliers. It is taken once from the start game
		/// response.
		/// </summary>
		private ScatterBucksReelInfo[] _scatterBucksReelInfos;

		protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
		{
			return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
			{
				{"Anim Set", AnimFunc}
			};
		}

		public GrandSumoIconsCGTwinkFeatureActionSource(ISlotComponents520Configuration configuration)
		{
			_configuration = configuration;
		}

		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			_holder = featureInitializeContext.RootScene.FindById<ContainerNode>("feature_holder_coingrab");
			BetManager = featureInitializeContext.BetManager;
			_formatter = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
			_scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
		}

		private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			_finishResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinGrabCoinsPath);
			var dto = (GrandSumoIconsCGTwinkFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
			var iconInfos = new List<ReelLinePositionIconInfo>();
			foreach (var iconInfo in dto.IconInfos)
			{
				// The bound is inclusive. With UnlockedGameFields = 2, icons in fields 0, 1, 2 and
				// 3 keep fields 0, 1 and 2. When IsSuperMultiCoinGrab is true, all four are kept.
				if (iconInfo.GameFieldIndex <= dto.UnlockedGameFields || dto.IsSuperMultiCoinGrab)
				{
					iconInfos.Add(iconInfo);
				}
			}

			// PositionIcons and PlayAnimation receive ControlInstance at build time. The state
			// steps resolve it later through lambdas.
			return new SeriesAction
			(
				new AddChildToHolderAction(_holder, _finishResource.Instance, true),
				new ChangeStateAction("show", () => _finishResource.ControlInstance.StateMachine, false),
				PositionIcons(actionFeatureContext, iconInfos, _finishResource.ControlInstance),
				PlayAnimation(iconInfos, _finishResource.ControlInstance, dto.IsSuperMultiCoinGrab),
				new ChangeStateAction("default", () => _finishResource.ControlInstance.StateMachine, false)
			);
		}

		/// <summary>
		/// Builds one series per icon and runs them all in parallel, plus a single sound. Each
		/// series shows lightning on the icon and sets jackpot states if the icon id is in the
		/// jackpot map. It then writes the value text, runs the spark render's twink step and puts
		/// the icon back to "default". Last, it clears the text.
		/// </summary>
		private AbstractIntervalAction PlayAnimation(List<ReelLinePositionIconInfo> dto, ControlNode scene, bool isSuperMultiCoinGrab = false)
		{
			var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

			var featureHasJackpot = false;
			
			foreach (var reelLinePositionIconInfo in dto)
			{
				var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();

				// The spark render is found by game field index, so every icon in the same game
				// field uses the same render node.
				var sparkRender = scene.BfSearch(string.Format(_configuration.SparkRenderId, reelLinePositionIconInfo.GameFieldIndex))
					.BfSearch<ControlNode>("render");
				var icon = scene.FindById<ControlNode>(GetNameByPosition(reelLinePositionIconInfo));

				var textNode = icon.BfSearch<BitmapTextNode>(_configuration.TxtFastCashId);

				// Example: with TotalBet 2 and a first multiplier of 5, the value is 10, and the
				// range formatter turns it into the text written below.
				var iconValue = GetIconBaseValue() * GetMultipliers(reelLinePositionIconInfo.ReelIndex, reelLinePositionIconInfo.IconId).First();

				var twinkState = isSuperMultiCoinGrab ? _configuration.TwinkGold : _configuration.TwinkRed;

				seriesActionBuilder.Add(new ChangeStateAction("show_lightning", () => icon.StateMachine, false));

				// Fast cash jackpot
				if (_configuration.IconIndexFastCashJackpots.ContainsKey(reelLinePositionIconInfo.IconId))
				{
					// The mapped jackpot value is turned into a string and put into the ShowState
					// pattern to give the state name.
					var state = _configuration.IconIndexFastCashJackpots[reelLinePositionIconInfo.IconId].ToString();

					var fastCashJackpotId = icon.FindById<ControlNode>(_configuration.TxtFastCashJackpotId);

					// Ordering important, order must be same as in Composition, because if they are in diferrent order, FastCashJackpot doesn't render anything
					seriesActionBuilder.Add(new ChangeStateAction("default", () => fastCashJackpotId.StateMachine, false));
					seriesActionBuilder.Add(new ChangeStateAction(string.Format(_configuration.ShowState, state), () => fastCashJackpotId.StateMachine, false));

					// Once any icon has a jackpot, the jackpot sound is chosen over the gold and
					// red ones.
					featureHasJackpot = true;
				}

				seriesActionBuilder.Add(new ChangeTextAction(_formatter.Format(iconValue), () => textNode, false));

				// The builder is a series, so the icon does not return to "default" until this
				// spark step ends.
				seriesActionBuilder.Add(new WaitAndChangeStateAction(twinkState, "default", sparkRender, true));

				seriesActionBuilder.Add(new ChangeStateAction("default", () => icon.StateMachine, false));

				// Fix for FastCashJackpot ANE crash - ChangeStateAction("default") doesn't work at all, ChangeTextAction after ChangeState to default shows Text;
				// changing Text to "" is the only solution that work, doesn't cause ANE crash and doesn't show text
				seriesActionBuilder.Add(new ChangeTextAction(string.Empty, () => textNode, false));

				actionBuilder.Add(seriesActionBuilder.Build());
			}

			// play twink sound
			if (dto.Count > 0)
			{
				var soundSid = featureHasJackpot ? _configuration.SoundTwinkJackpotCoins
					: isSuperMultiCoinGrab ? _configuration.SoundTwinkGoldCoins
					: _configuration.SoundTwinkRedCoins;
				// The first SoundPlayerNode under the node named by the chosen sound id is used.
				var soundPlayerNode = scene.FindById<ControlNode>(soundSid).FindByType<SoundPlayerNode>().First();
				actionBuilder.Add(new PlaySoundAction(soundPlayerNode));
			}

			return actionBuilder.Build();
		}

		/// <summary>
		/// Moves each sticky icon to its reel and line cell, using the reel position of that icon's
		/// game field. Every move runs in parallel. The step that sets all icons to "default" is in
		/// the same parallel group, so it starts together with the moves, not after them.
		/// </summary>
		private AbstractIntervalAction PositionIcons(IActionFeatureContext actionFeatureContext, List<ReelLinePositionIconInfo> dto, ControlNode scene)
		{
			var listOfIconScene = new List<ControlNode>(dto.Count);
			var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
			foreach (var reelLinePositionIconInfo in dto)
			{
				var stickyIcon = scene.FindById<ControlNode>(GetNameByPosition(reelLinePositionIconInfo));
				listOfIconScene.Add(stickyIcon);

				actionBuilder.Add(new ChangePositionOnReelAction(
					actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(reelLinePositionIconInfo.GameFieldIndex),
					reelLinePositionIconInfo.ReelIndex,
					reelLinePositionIconInfo.LineIndex,
					() => stickyIcon,
					false
				));
			}

			// listOfIconScene is complete by this point, because the loop has already added every
			// icon.
			actionBuilder.Add(new ChangeAllItemToStateAction(listOfIconScene.ToArray(), ParallelActionBuilder.CreateActionBuilder(),
				"default",
				false
			));
			return actionBuilder.Build();
		}

		private string GetNameByPosition(ReelLinePositionIconInfo iconInfo)
		{
			// The PositionPattern placeholders are filled in this order: reel index, line index,
			// game field index.
			return string.Format(_configuration.PositionPattern, iconInfo.ReelIndex, iconInfo.LineIndex, iconInfo.GameFieldIndex);
		}

		private double GetIconBaseValue()
		{
			// Read when AnimFunc builds the actions, so the text shows the bet that is current at
			// that moment.
			return BetManager.TotalBet;
		}

		/// <summary>
		/// A linear scan where the first entry that matches both reel id and icon id wins. If
		/// nothing matches, it returns null.
		/// </summary>
		private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
		{
			IReadOnlyList<double> multipliers = null;

			for (var i = 0; i < _scatterBucksReelInfos.Length; i++)
			{
				if (_scatterBucksReelInfos[i].ReelId == reelId
					&& _scatterBucksReelInfos[i].IconId == iconId)
				{
					multipliers = _scatterBucksReelInfos[i].Multipliers;
					break;
				}
			}

			return multipliers;
		}
	}
}
