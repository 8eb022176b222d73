/*
 * Initialises a scene node resource by id, with three flags for keeping, popup mode and ownership.
 */
namespace BRITEVEX.CasinoBonusBL.Contract
{
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;

    public interface ICasinoBonusBLResourceInitializer
    {
        Task InitResource(string id, AbstractNode resource, bool keepResource, bool isPopupMode, bool isOwnerResource);
    }
}
