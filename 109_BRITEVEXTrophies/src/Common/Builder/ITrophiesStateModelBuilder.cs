/*
 * Contract for turning a trophy state DTO into a TrophiesStateModel.
 */
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Builder
{
    public interface ITrophiesStateModelBuilder
    {
        TrophiesStateModel Build(TrophiesStateDto dto);
    }
}
