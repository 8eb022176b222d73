using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.MissionsBoosters.Dto;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails.RuleEngine;

namespace BRITEVEX.MissionsBoosters.Builder
{
	/// <summary>
	/// Maps booster DTOs to models; the array overload maps a batch.
	/// </summary>
	public interface IMissionsBoostersModelBuilder
	{
		/// <summary>
		/// Builds the specified dto.
		/// </summary>
		/// <param name="dto">The dto.</param>
		/// <returns></returns>
		MissionsBoosterModel[] Build(MissionsBoostersMessagingDto dto);

        /// <summary>
        /// Maps a batch of booster DTOs to models.
        /// </summary>
        MissionsBoosterModel[] Build(MissionsBoostersBoosterDto[] dtos);

		/// <summary>
		/// Builds the specified dto.
		/// </summary>
		/// <param name="dto">The dto.</param>
		/// <returns></returns>
		MissionsBoostersProgressMessageModel Build(MissionsBoostersProgressMessageDto dto);
	}
}
