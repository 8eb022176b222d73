/*
 * Carries a spin's anticipation events both as a flat list and as a list of lists, and serves as
 * both the feature model and the view DTO. Both lists are stored by reference as given.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
	public class AnticipationModelDto : IFeatureModelDto, IFeatureViewDto
	{
		public readonly IReadOnlyList<AnticipationEvent> AnticipationEvents;
		public readonly IReadOnlyList<IReadOnlyList<AnticipationEvent>> AnticipationEventsOriginList;

		public AnticipationModelDto(
			IReadOnlyList<AnticipationEvent> anticipationEvents, 
			IReadOnlyList<IReadOnlyList<AnticipationEvent>> anticipationEventsOriginList)
		{
			AnticipationEvents = anticipationEvents;
			AnticipationEventsOriginList = anticipationEventsOriginList;
		}
	}
}
