/*
 * Turns tutorial API DTOs into models, checking each DTO with TutorialDtoValidator before use. The
 * public Build overloads cover the tutorial list, step arrays, single steps, proceed results and
 * state. The private overloads handle step data, single tutorials and rewards, and the public ones
 * call them. Invalid input maps to the matching Empty model or a zero-length array, and some of
 * these failures are logged.
 */
using System.Linq;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.Tutorial.Api.Dto;
using BRITEVEX.Tutorial.Api.Dto.StepData;
using BRITEVEX.Tutorial.Api.Model;
using SF.Common.Utils;
using XLog;

namespace BRITEVEX.Tutorial.Api
{
	public class TutorialModelsBuilder : ITutorialModelsBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("TutorialModelsBuilder");
		private readonly ISkuDataBuilder _skuDataBuilder;

		public TutorialModelsBuilder(ISkuDataBuilder skuDataBuilder)
		{
			_skuDataBuilder = skuDataBuilder;
		}

		public TutorialsModel Build(TutorialsDto dto)
		{
			if (!TutorialDtoValidator.IsValid(dto))
			{
				Log.Error("Tutorial data isn't correct");
				return TutorialsModel.Empty;
			}

			return new TutorialsModel(dto.available);
		}

		public TutorialStepModel[] Build(TutorialStepDto[] dto)
		{
			if (!TutorialDtoValidator.IsValid(dto))
			{
				return new TutorialStepModel[0];
			}

			// Keeps one model per DTO, in order, so an invalid entry becomes
			// TutorialStepModel.Empty rather than being dropped.
			var result = new TutorialStepModel[dto.Length];
			for (var i = 0; i < dto.Length; i++)
			{
				result[i] = Build(dto[i]);
			}
			return result;
		}

		public TutorialStepModel Build(TutorialStepDto dto)
		{
			if (!TutorialDtoValidator.IsValid(dto))
			{
				return TutorialStepModel.Empty;
			}

			var rewards = Build(dto.rewards);
			var stepData = Build(dto.stepData);
			return new TutorialStepModel(dto.position, stepData, rewards);
		}

		private StepDataModel Build(StepDataDto dtoStepData)
		{
			if (!TutorialDtoValidator.IsValid(dtoStepData))
			{
				return StepDataModel.Empty;
			}

			return new StepDataModel(dtoStepData.dataType, dtoStepData.data);
		}

		public TutorialProceedModel Build(TutorialProceedDto result)
		{
			if (!TutorialDtoValidator.IsValid(result))
			{
				Log.Error("Tutorial proceed isn't valid");
				return TutorialProceedModel.Empty;
			}

			return new TutorialProceedModel(Build(result.tutorial), Build(result.stepRewardResults));
		}

		public TutorialsStateModel Build(TutorialsStateDto tutorials)
		{
			if (!TutorialDtoValidator.IsValid(tutorials))
			{
				Log.Error("Tutorial state isn't valid");
				return TutorialsStateModel.Empty;
			}

			// Select picks the TutorialDto overload, and invalid entries become
			// TutorialModel.Empty, so the array length matches the input.
			return new TutorialsStateModel(tutorials.tutorials.Select(Build).ToArray());
		}

		private TutorialModel Build(TutorialDto tutorialDto)
		{
			if (!TutorialDtoValidator.IsValid(tutorialDto))
			{
				return TutorialModel.Empty;
			}

			return new TutorialModel(tutorialDto.type, Build(tutorialDto.currentStep));
		}

		private RewardModel[] Build(TutorialRewardDto[] rewards)
		{
			if (!TutorialDtoValidator.IsValid(rewards))
			{
				return new RewardModel[0];
			}

			var rewardsModel = new System.Collections.Generic.List<RewardModel>();
			// Invalid rewards are logged and skipped, so the result can be shorter than the input;
			// for example three entries with one bad one give two models.
			rewards.Each(reward =>
			{
				if (!TutorialDtoValidator.IsValid(reward))
				{
					Log.Error("Tutorial reward  data isn't correct");
					return;
				}
				
				rewardsModel.Add(new RewardModel(
					reward.skuId,
					_skuDataBuilder.BuildSkuData(reward.skuId, reward.skuData),
					reward.amount));
			});

			return rewardsModel.ToArray();
		}
	}
}
