// The multi-engine feature data (BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine.MultiEngineDto<T>), written
// from its callers (machine 480 reads the fast cash data of an engine from it): a feature's data of each engine, by
// engine index (null where the engine has none).
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine
{
    public class MultiEngineDto<T> : IFeatureModelDto, IFeatureViewDto where T : class
    {
        public MultiEngineDto(T[] dtos)
        {
            Dtos = dtos;
        }

        public T[] Dtos { get; }
    }
}
