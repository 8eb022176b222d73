/*
 * Asynchronously initialises a resource node by id, with flags for keeping it, popup mode and
 * ownership.
 */
using Monosyne.Scene.V3;
using System.Threading.Tasks;

namespace BRITEVEX.SicBo.Contract
{
    public interface ISicBoResourceInitializer
    {
        Task InitResource(string id, AbstractNode resource, bool keepResource, bool isPopupMode, bool isOwnerResource);
    }
}
