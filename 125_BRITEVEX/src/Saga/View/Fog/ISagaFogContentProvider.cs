/*
 * Supplies the fog holder container and the position of the steps holder.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Saga.View.Fog
{
    public interface ISagaFogContentProvider
    {
        ContainerNode FogHolder { get; }

        Vector2D StepsHolderPosition { get; }
    }
}
