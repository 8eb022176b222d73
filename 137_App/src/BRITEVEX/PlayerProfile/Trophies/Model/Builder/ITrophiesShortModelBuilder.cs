using System.Collections.Generic;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Builder
{
    /// <summary>Builds the trophies summary of the profile's home page from the "trophies-short" data.</summary>
    public interface ITrophiesShortModelBuilder
    {
        PlayerProfileFeatureShortModelBase Build(List<PlayerProfileDetailsDataSourceDto> dto);
    }
}
