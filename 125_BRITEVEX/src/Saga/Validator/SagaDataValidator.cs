/*
 * Checks saga DTOs with one Validate overload per DTO type, each returning a bool. Each overload
 * starts with a null check and joins the later ValidationRules checks with &&, so checks that read
 * fields of the DTO run only after it passed. Nested arrays are checked element by element with
 * All, and two private helpers cover step configurations and saga points.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.Saga.Dto;
using BRITEVEX.Saga.Dto.World;

namespace BRITEVEX.Saga.Validator
{
	public class SagaDataValidator : ISagaDataValidator
	{
		public bool Validate(SagaLobbyInfoDto dto)
		{
			bool result = ValidationRules.CheckNotNull(dto);
			result = result && ValidationRules.CheckStringNotEmpty(dto.worldConfigId);
			// A ttl of 0 passes; only negative values fail.
			result = result && ValidationRules.CheckLongNotLess(dto.ttl, 0);
			return result;
		}

		public bool Validate(SagaWorldInfoDto dto)
		{
			bool result = ValidationRules.CheckNotNull(dto);
			result = result && ValidationRules.CheckStringNotEmpty(dto.worldConfigId);
			// A null or empty islands array fails the dto. An island passes only if it is
			// non-null, its saga points are present and non-negative, links is non-null, and
			// status, entryType and islandId are non-empty. Its ttl must also be zero or more, and
			// availableBundles must be null or hold no empty string.
			result = result && ValidationRules.CheckArrayNotEmpty(dto.islands) && dto.islands.All(i =>
			{
				bool isMachinePreviewsCorrect = ValidationRules.CheckNotNull(i) && ValidateSagaPoints(i.sagaPointsInfo);
				// Returns here because the following checks read fields of i, which would throw if
				// i were null.
				if (!isMachinePreviewsCorrect)
				{
					return false;
				}
				bool isMachineAssetIdsCorrect = i.availableBundles == null || i.availableBundles.All(b => ValidationRules.CheckStringNotEmpty(b));
				bool isMachineLinksCorrect = ValidationRules.CheckNotNull(i.links); 
				bool isMachineStatusCorrect = ValidationRules.CheckStringNotEmpty(i.status);
				bool isEntryTypeCorrect = ValidationRules.CheckStringNotEmpty(i.entryType);
				bool isMachineTTLCorrect = ValidationRules.CheckLongNotLess(i.ttl, 0);
				return
					isMachinePreviewsCorrect &&
					isMachineAssetIdsCorrect &&
					isMachineLinksCorrect &&
					isMachineStatusCorrect && 
					isEntryTypeCorrect && 
					isMachineTTLCorrect && 
					ValidationRules.CheckStringNotEmpty(i.islandId);
			});
			return result;
		}

		public bool Validate(SagaIslandDto dto)
		{
			bool result = ValidationRules.CheckNotNull(dto); 
			result = result && ValidationRules.CheckStringNotEmpty(dto.assetId);
			result = result && ValidationRules.CheckArrayNotEmpty(dto.steps);
			// The early return stops the All below from running on a null dto or a null steps
			// array.
			if (result == false)
			{
				return false;
			}
			else
			{
				result = result && dto.steps.All(s => ValidationRules.CheckNotNull(s)
						&& ValidationRules.CheckNotNull(s.stepLinks)
						&& ValidationRules.CheckStringNotEmpty(s.status)
						&& ValidationRules.CheckStringNotEmpty(s.type)
						&& ValidationRules.CheckStringNotEmpty(s.stepId));
				return result;
			}

		}

		public bool Validate(SagaProceedDto dto)
		{
			// Only the reference is checked; no field of the dto is read.
			return ValidationRules.CheckNotNull(dto);
		}

		public bool Validate(SagaIslandConfigDto islandConfigDto, SagaIslandDto islandDto)
		{
			bool result = ValidationRules.CheckNotNull(islandConfigDto);
			result = result && ValidationRules.CheckArrayNotEmpty(islandConfigDto.configs);
			// Precondition: islandDto and its steps are read without a null check. Each step must
			// have a config with the same stepId and non-negative positions. If two configs share
			// a stepId, FirstOrDefault uses the first one. A step with no config yields null and
			// fails the check, while configs that match no step are ignored.
			result = result && islandDto.steps.All(s => ValidateConfigurationForStep(islandConfigDto.configs.FirstOrDefault(p => p.stepId == s.stepId)));
			return result;
		}

		public bool Validate(SagaMandatoryRewardResultDto dto)
		{
			bool result = ValidationRules.CheckNotNull(dto);
			result = result && ValidationRules.CheckArrayNotEmpty(dto.rewardResults);
			return result;
		}

		public bool Validate(SagaWorldConfigDto dto)
		{
			bool result = ValidationRules.CheckNotNull(dto);
			result = result && ValidationRules.CheckArrayNotEmpty(dto.islands);
			if (result == false)
			{
				return false;	
			}
			else
			{
				// Here islandId only has to be non-null, while the world-info check also rejects
				// an empty string.
				result = result && dto.islands.All(i => 
				ValidationRules.CheckNotNull(i)
				&& ValidationRules.CheckNotNull(i.islandId)
				&& ValidationRules.CheckFloatNotLess(i.x, 0)
				&& ValidationRules.CheckFloatNotLess(i.y, 0));
				return result;
			}
			
			
		}

		private bool ValidateConfigurationForStep(SagaIslandStepConfigDto dto)
		{
			bool result = ValidationRules.CheckNotNull(dto);
			result = result && ValidationRules.CheckFloatNotLess(dto.positionX, 0);
			result = result && ValidationRules.CheckFloatNotLess(dto.positionY, 0);
			return result;
		}

		/// <summary>
		/// The caller makes sure the island is not null; a null sagaPoints fails the check.
		/// </summary>
		private bool ValidateSagaPoints(SagaPointsDto sagaPoints)
		{
			// Zero passes both checks, so a goal of 0 with 0 current points is accepted.
			return
				ValidationRules.CheckNotNull(sagaPoints) &&
				ValidationRules.CheckIntNotLess(sagaPoints.currentSagaPoints, 0) &&
				ValidationRules.CheckIntNotLess(sagaPoints.sagaPointsGoal, 0);
		}
	}
}
