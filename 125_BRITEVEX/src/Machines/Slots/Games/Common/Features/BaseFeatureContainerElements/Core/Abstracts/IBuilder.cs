/*
 * Builds a data object from a spin response; the out on TDto allows covariant use.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.BaseFeatureContainerElements.Core.Abstracts
{
    public interface IBuilder<out TDto> where TDto : class
    {
        TDto Build(SpinResponseEx response);
    }
}
