using System.Collections.Generic;
using BRITEVEX.PlayerProfile.Trophies.Model.Dto;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Builder
{
    /// <summary>Builds the rows of the trophies page from the "trophies-full" data.</summary>
    public interface ITrophiesScrollModelBuilder
    {
        List<object> CreateModel(PlayerProfileFullDto fullInfo);
    }
}
