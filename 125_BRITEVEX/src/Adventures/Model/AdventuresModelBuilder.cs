/*
 * Converts adventure DTOs from the server into client models: mission lists, one mission's full
 * info with steps and rewards, proceed results, step completion and progress messages, and
 * power-ups. Full info flows from BuildFullInfoModel through BuildStepsModel, which gives each
 * step a passed, active or future state by position. CreateStepModel then dispatches on step type
 * and CreateSingleRewardModel on reward sku. Only machine steps use the injected games, promotions
 * and dynamic config services. Several builders log failures and return the target model's shared
 * Empty instance instead of throwing, and step building writes new type values back onto the
 * passed step DTOs.
 */
using System;
using System.Collections.Generic;
using SF.Common.Time;
using System.Linq;
using Linq.Extras;
using Monosyne.Ext;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.API.Dto.FullInfo;
using BRITEVEX.Adventures.API.Dto.ShortInfo;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Promotions;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.Promotions.Model;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Util;
using DynamicConfig;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Promotions.BonusPromotions;
using XLog;
using BRITEVEX.Adventures.API.Dto.Rewards;

namespace BRITEVEX.Adventures.Model
{
	public class AdventuresModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresModelBuilder");

		private readonly IGamesProvider _gamesProvider;
		private readonly IPromotionProvider _promotionProvider;
		private readonly IDynamicConfig _dynamicConfig;

		public AdventuresModelBuilder(IGamesProvider gamesProvider, IPromotionProvider promotionProvider, IDynamicConfig dynamicConfig)
		{
			_gamesProvider = gamesProvider;
			_promotionProvider = promotionProvider;
			_dynamicConfig = dynamicConfig;
		}

		/// <summary>
		/// Missions of type HiddenMode are dropped, while ids that match no MissionType become
		/// Unknown and are kept. When nothing remains, the shared Empty instance is returned
		/// instead of a new empty model. Only NullReferenceException is caught, so any other
		/// exception reaches the caller.
		/// </summary>
		public MissionsShortInfoModel BuildShortInfoModel(MissionInfoDto[] missionsDto)
		{
			try
			{
				MissionShortInfoModel[] missionsInfo =
					missionsDto.Where(m => GetMissionType(m.typeId) != MissionType.HiddenMode)
						.Select(CreateShortInfoModel).ToArray();
				return missionsInfo.IsNullOrEmpty() ? MissionsShortInfoModel.Empty : new MissionsShortInfoModel(missionsInfo);
			}
			catch (NullReferenceException e)
			{
				Log.Error("Failed to build MissionsShortinfoModel", e);
				return MissionsShortInfoModel.Empty;
			}
		}

		private MissionShortInfoModel CreateShortInfoModel(MissionInfoDto info)
		{
			// The server sends seconds remaining, which become an absolute UTC instant at build
			// time. For example, timeToFinish 3600 gives a FinishTime one hour after this call,
			// however late the model is read.
			DateTime finishTime = DateTime.UtcNow + TimeSpan.FromSeconds(info.timeToFinish);
			// A missing power-up silently becomes PowerUpModel.Empty, unlike BuildPowerUpModel,
			// which logs an error for the same case.
			PowerUpModel powerUpModel = info.powerUp != null
				? new PowerUpModel(info.powerUp.available, info.powerUp.timeLeftSec, info.powerUp.durationSec,
					info.powerUp.activeMultiplier, info.powerUp.multiplier)
				: PowerUpModel.Empty;
			// A mission with null data throws here, and BuildShortInfoModel's catch then replaces
			// the entire list with Empty, not just that mission.
			return new MissionShortInfoModel(info.id, GetMissionType(info.typeId), info.name, finishTime,
				info.started,
				info.hasChapters, info.prevChapterMissionId, info.priority, info.data.description, info.missionUid,
				info.chapterId, powerUpModel);
		}

		/// <summary>
		/// Only a NullReferenceException is logged and turned into MissionFullInfoModel.Empty;
		/// other failures, such as a last step whose data is not paystation data, propagate.
		/// </summary>
		public MissionFullInfoModel BuildFullInfoModel(MissionFullInfoDto fullInfoDto,
			AllPackagesInfoDto packagesInfoModel)
		{
			try
			{
				// The coins total is read from the last step only, before BuildStepsModel may
				// retype that step; the cast does not depend on the step's type.
				double coinsReward = GetCoinsReward(((AdventurePaystationStepDataDto) fullInfoDto.steps[fullInfoDto.steps.Length - 1].data).rewards);
				DateTime finishTime = DateTime.UtcNow + TimeSpan.FromSeconds(fullInfoDto.timeToFinish);
				return new MissionFullInfoModel(fullInfoDto.id, fullInfoDto.name, finishTime, fullInfoDto.timeTotal,
					BuildCurrentStepModel(fullInfoDto.currentStep),
					BuildStepsModel(fullInfoDto.steps, fullInfoDto.currentStep.id, packagesInfoModel),
					fullInfoDto.status,
					fullInfoDto.hasNextChapter, fullInfoDto.hasChapters, coinsReward, BuildPowerUpModel(fullInfoDto.powerUp),
					fullInfoDto.missionUid, fullInfoDto.chapterId, fullInfoDto.priority);
			}
			catch (NullReferenceException e)
			{
				Log.Error("Failed to build MissionFullInfoModel", e);
				return MissionFullInfoModel.Empty;
			}
		}

		/// <summary>
		/// A null DTO or null rewardResults gives ProceedResultModel.Empty. An empty array gives a
		/// new model with zero results, which IsModelValid still reports as valid because it is not
		/// the Empty instance.
		/// </summary>
		public ProceedResultModel BuildProceedResultModel(ProceedResultDto proceedResultDto)
		{
			RewardResultDto[] rewardDtos = proceedResultDto?.rewardResults;

			if (rewardDtos == null)
			{
				return ProceedResultModel.Empty;
			}

			List<RewardResultModel> rewardModels = new List<RewardResultModel>(rewardDtos.Length);
			foreach (var rewardResult in rewardDtos)
			{
				rewardModels.Add(CreateSingleRewardResultModel(rewardResult));
			}

			return new ProceedResultModel(rewardModels.ToArray());
		}

		/// <summary>
		/// Sums only Coins-sku rewards that carry data. For example, Coins 1000, SicBo and Coins
		/// 500 give 1500, and a reward list without coins gives 0.
		/// </summary>
		private static double GetCoinsReward(AdventuresRewardDto[] rewards)
		{
			double totalCoinsReward = 0;

			foreach (AdventuresRewardDto rewardDto in rewards)
			{
				if (rewardDto.skuId == AdventuresRewardSkuIdType.Coins && rewardDto.data != null)
				{
					var coinsRewardData = (CoinsRewardDataDto) rewardDto.data;
					totalCoinsReward += coinsRewardData.coinsAmount;
				}
			}

			return totalCoinsReward;
		}

		private static CurrentStepModel BuildCurrentStepModel(CurrentStepDto currentStep)
		{
			return new CurrentStepModel(currentStep.id, BuildAchievementModel(currentStep.achievements),
				currentStep.status);
		}

		private static AchievementModel[] BuildAchievementModel(AchievementDto[] achievements)
		{
			return achievements.Select(a => new AchievementModel(a.ruleId, a.description, a.targetValue, a.currentValue))
				.ToArray(achievements.Length);
		}

		/// <summary>
		/// A step below the current position is HasPassed, an equal one is Active and a higher one
		/// is WillBePassed. The current position starts as the last step's position and is replaced
		/// only when the loop reaches the step with currentStepId. States therefore follow
		/// positions only when the array is in position order. Example with positions 1–4 and the
		/// current step at 2: the states are HasPassed, Active, WillBePassed, WillBePassed. If no
		/// step matches currentStepId, every step below the last position is HasPassed and the last
		/// is Active. An empty array yields an empty result.
		/// </summary>
		private StepModel[] BuildStepsModel(StepDto[] steps, long currentStepId, AllPackagesInfoDto packagesInfoModel)
		{
			StepModel[] stepsModel = new StepModel[steps.Length];

			StepDto lastGatsbyStep = steps.LastOrDefault();

			if (lastGatsbyStep != null)
			{
				// The last step's Payment type is rewritten to GatsbyPackage on the DTO itself.
				// CreateStepModel therefore takes the GatsbyPackage branch for it and never
				// applies the mini-game conversion to it.
				if (lastGatsbyStep.type == AdventuresStepType.Payment)
				{
					lastGatsbyStep.type = AdventuresStepType.GatsbyPackage;
				}

				int currentStepPosition = lastGatsbyStep.position;
				for (int i = 0; i < steps.Length; i++)
				{
					var stepInfo = steps[i];
					if (stepInfo.id == currentStepId)
					{
						currentStepPosition = stepInfo.position;
					}

					AdventuresStepState stepState = AdventuresStepState.WillBePassed;
					if (stepInfo.position < currentStepPosition)
					{
						stepState = AdventuresStepState.HasPassed;
					}
					else if (stepInfo.position == currentStepPosition)
					{
						stepState = AdventuresStepState.Active;
					}

					stepsModel[i] = CreateStepModel(stepInfo, stepState, packagesInfoModel);
				}
			}

			return stepsModel;
		}

		/// <summary>
		/// Step types other than Payment, GatsbyPackage and Machine produce StepModel.Empty. The
		/// casts assume the step data matches the type.
		/// </summary>
		private StepModel CreateStepModel(StepDto step, AdventuresStepState stepState, AllPackagesInfoDto packagesInfoModel)
		{
			var stepModel = StepModel.Empty;

			switch (step.type)
			{
				case AdventuresStepType.Payment:
					var paymentStepData = (AdventurePaystationStepDataDto) step.data;

					var rewardModels = CreateRewardsModel(paymentStepData.rewards, packagesInfoModel);
					//convert AdventurePayment to AdventureMiniGame from here if RewardModel is SicBo reward to be shown with `minigame` mode.
					if (AreRewardsForMiniGameStation(rewardModels))
					{
						step.type = AdventuresStepType.PaystationMiniGameStation;
					}
					else if (AreRewardsForCommunalJackpotMiniGameStation(rewardModels))
					{
						step.type = AdventuresStepType.PaystationCjStation;
					}

					stepModel = new StepModel(step.id, step.position, step.name, step.type, stepState, rewardModels);
					break;
				case AdventuresStepType.GatsbyPackage:
					var gatsbyStepData = (AdventurePaystationStepDataDto) step.data;
					rewardModels = CreateRewardsModel(gatsbyStepData.rewards, packagesInfoModel);
					stepModel = new StepModel(step.id, step.position, step.name, step.type, stepState, rewardModels);
					break;
				case AdventuresStepType.Machine:
					var machineStepData = (AdventureMachineStepDataDto) step.data;
					int machineId = machineStepData.machineId;
					stepModel = BuildAdventuresMachineStepModel(step, stepState, machineId);
					break;
			}

			return stepModel;
		}

		private bool AreRewardsForCommunalJackpotMiniGameStation(RewardModel[] rewards)
		{
			return rewards.Any(r => RewardModel.IsJackpotWheelReward(r.SkuId));
		}

		private bool AreRewardsForMiniGameStation(RewardModel[] rewards)
		{
			return rewards.Any(r => RewardModel.IsSicBoReward(r.SkuId));
		}

		/// <summary>
		/// The XP flag is true only when the XpMultiplierPromotion is enabled and its machine list
		/// contains this machine id. The blast flag is true only when the id appears in the
		/// "blast_promo:gamemania_as_blast_games" config array.
		/// </summary>
		private MachineStepModel BuildAdventuresMachineStepModel(StepDto step, AdventuresStepState stepState,
			int machineId)
		{
			GameModel gameInfo = _gamesProvider.GamesRepository.GetById(machineId);
			bool isInMultipleXpTimePromoMode = false;
			if (_promotionProvider.Promotions.IsEnabled(GamePromotion.XpMultiplierPromotion, false))
			{
				MultiplyXpData xpMultiplierPromotion =
					_promotionProvider.Promotions.Get(GamePromotion.XpMultiplierPromotion).GetData<MultiplyXpData>();
				isInMultipleXpTimePromoMode = !xpMultiplierPromotion.machines.IsNullOrEmpty() &&
				                              xpMultiplierPromotion.machines.Contains(machineId);
			}

			var isMachineAsBlastGame = _dynamicConfig.GetArrayOf<int>("blast_promo:gamemania_as_blast_games").Contains(machineId);
			return new MachineStepModel(step.id, step.position, step.name, step.type, machineId, stepState,
				gameInfo.IsAceSlotoCards, gameInfo.IsGameManiaEnabled, isInMultipleXpTimePromoMode, isMachineAsBlastGame);
		}

		/// <summary>
		/// Produces one reward model per DTO, keeping the server's order.
		/// </summary>
		private static RewardModel[] CreateRewardsModel(AdventuresRewardDto[] rewards,
			AllPackagesInfoDto packagesInfoModel)
		{
			List<RewardModel> rewardModels = new List<RewardModel>(rewards.Length);
			foreach (var reward in rewards)
			{
				rewardModels.Add(CreateSingleRewardModel(reward, packagesInfoModel));
			}

			return rewardModels.ToArray();
		}

		/// <summary>
		/// Each cast assumes the data type that belongs to the sku, and only the Slotocards path
		/// catches its own failures. JackpotWheel and unrecognised skus get a plain RewardModel
		/// carrying just the sku.
		/// </summary>
		private static RewardModel CreateSingleRewardModel(AdventuresRewardDto rewardDto,
			AllPackagesInfoDto packagesInfoModel)
		{
			switch (rewardDto.skuId)
			{
				case AdventuresRewardSkuIdType.Coins:
					var rewardData = (CoinsRewardDataDto) rewardDto.data;
					return new CoinsRewardModel(rewardData.coinsAmount, rewardData.coinsLabel);
				case AdventuresRewardSkuIdType.Slotocards:
					return GetSlotocardsRewardModel(packagesInfoModel, rewardDto);
				case AdventuresRewardSkuIdType.LuckyBoosterRari:
				case AdventuresRewardSkuIdType.MultiplyXpRari:
				case AdventuresRewardSkuIdType.MultiplyXp:
					var duration = ((BoosterRewardDto) rewardDto.data).duration;
					return new BoosterRewardModel(rewardDto.skuId, duration);
				case AdventuresRewardSkuIdType.PromotionChoice:
					return new ChooseYourPromoRewardModel(((ChooseYourPromoRewardDto) rewardDto.data).pollId);
				case AdventuresRewardSkuIdType.Minigame:
					return new MiniGameRewardModel(((MiniGameRewardDto) rewardDto.data).game.gameType);
				case AdventuresRewardSkuIdType.SicBo:
					var sicboReward = (SicBoRewardDto) rewardDto.data;
					return new SicBoRewardModel(sicboReward.gameOwner, sicboReward.chipsValue, sicboReward.chipsAmount);
				case AdventuresRewardSkuIdType.JackpotWheel:
					return new RewardModel(rewardDto.skuId);
				default:
					return new RewardModel(rewardDto.skuId);
			}
		}

		/// <summary>
		/// Single needs exactly one package with the reward's packageId; zero or several matches
		/// throw. That exception, like any other here, is logged and becomes
		/// SlotoCardsRewardModel.Empty. One bad card reward thus does not stop the rest of the
		/// mission from building.
		/// </summary>
		private static RewardModel GetSlotocardsRewardModel(AllPackagesInfoDto packagesInfoModel,
			AdventuresRewardDto reward)
		{
			try
			{
				long packageId = ((CardsRewardDto) reward.data).packageId;
				PackageInfoDto packageModel = packagesInfoModel.info.Single(infoModel => infoModel.packageId == packageId);
				return BuildSlotoCardsRewardModel(packageModel);
			}
			catch (Exception e)
			{
				Log.Error("Failed to build SlotoCardsRewardModel", e);
				return SlotoCardsRewardModel.Empty;
			}
		}

		/// <summary>
		/// Card types are sorted by typeName with the default string ordering, and the first one is
		/// converted into the top card type. For example, names "gold" and "bronze" yield the type
		/// converted from "bronze". A null or empty list logs an error and returns Empty.
		/// </summary>
		private static SlotoCardsRewardModel BuildSlotoCardsRewardModel(PackageInfoDto packageModel)
		{
			if (packageModel.cardTypes.IsNullOrEmpty())
			{
				Log.Error("Failed to build SlotoCardsRewardModel");
				return SlotoCardsRewardModel.Empty;
			}

			var orderedCardsLevels = packageModel.cardTypes.OrderBy(item => item.typeName);
			SlotoCardType top = new CardTypeConverter().ConvertToCardType(orderedCardsLevels.ElementAt(0).typeName);

			return new SlotoCardsRewardModel(packageModel.packageId, packageModel.rareness, packageModel.count,
				packageModel.totalCount, top);
		}

		/// <summary>
		/// Any id not defined in MissionType maps to Unknown instead of producing an undefined enum
		/// value.
		/// </summary>
		private static MissionType GetMissionType(long typeId)
		{
			if (!Enum.IsDefined(typeof(MissionType), typeId))
			{
				return MissionType.Unknown;
			}

			return (MissionType) typeId;
		}

		/// <summary>
		/// Any exception, including one from a null message, is logged and becomes
		/// AdventureCompletedStepModel.Empty.
		/// </summary>
		public AdventureCompletedStepModel BuildCompletedStepModel(AdventureStepCompleteMessage adventureStepCompletedMessage)
		{
			try
			{
				return new AdventureCompletedStepModel(adventureStepCompletedMessage.stepId,
					adventureStepCompletedMessage.type);
			}
			catch (Exception e)
			{
				Log.Error("Failed to build AdventureCompletedStepModel", e);
				return AdventureCompletedStepModel.Empty;
			}
		}

		/// <summary>
		/// Reads nested userState and goal objects; if either is null, the resulting exception is
		/// logged and Empty is returned.
		/// </summary>
		public AdventureStepProgressModel
			BuildAdventureStepProgressModel(AdventureProgressMessage adventureProgressMessage)
		{
			try
			{
				return new AdventureStepProgressModel(adventureProgressMessage.ruleId,
					adventureProgressMessage.goalAchieved, adventureProgressMessage.userState.progress,
					adventureProgressMessage.goal.target, adventureProgressMessage.goal.machineId);
			}
			catch (Exception e)
			{
				Log.Error("Failed to build AdventureStepProgressModel", e);
				return AdventureStepProgressModel.Empty;
			}
		}

		public static PowerUpModel BuildPowerUpModel(AdventuresPowerUpDto dto)
		{
			if (dto == null)
			{
				Log.Error("No power up dto in response");
				return PowerUpModel.Empty;
			}

			return new PowerUpModel(dto.available, dto.timeLeftSec, dto.durationSec, dto.activeMultiplier, dto.multiplier);
		}
		
		/// <summary>
		/// Copies sku and result directly and adds no null handling of its own;
		/// BuildProceedResultModel calls it for each array element.
		/// </summary>
		public static RewardResultModel CreateSingleRewardResultModel(RewardResultDto rewardResultDto)
		{
			return new RewardResultModel(rewardResultDto.skuId, rewardResultDto.result);
		}
	}
}
