/*
 * Looks up scene nodes by resource name, either for one icon location or for several.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource
{
    public interface IReferenceResourceProvider
    {
        AbstractNode GetResource(string name, IIconLocation iconLocation);
        /// <summary>
        /// iconLocations defaults to null when omitted.
        /// </summary>
        AbstractNode[] GetAllResources(string name, IIconLocation[] iconLocations = null);
    }
}
