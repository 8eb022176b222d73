/*
 * Contract that converts one spin response into a feature DTO of type TDto.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureContainer.Core.Abstracts
{
    public interface IBuilder<out TDto> where TDto : class
    {
        TDto Build(SpinResponseEx response);
    }
}
