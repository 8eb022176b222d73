/*
 * Exposes the fog's scene container and its transform model.
 */
using Monosyne.Models;
using Monosyne.Scene.V3;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaFog
    {
        ContainerNode Container { get; }

        TransformModel TransformModel { get; }
    }
}
