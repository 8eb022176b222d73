/*
 * Contract for turning the profile page's data source DTOs into a StashPageModel.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.Stash.Model.Builder
{
    public interface IStashPageModelBuilder
    {
        StashPageModel Build(IEnumerable<PlayerProfileDetailsDataSourceDto> badgeItemDataListDto);
    }
}
