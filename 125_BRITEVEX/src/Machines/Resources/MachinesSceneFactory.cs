/*
 * Scene factory that keeps the machines resource factory it was built with and exposes it as a
 * public field.
 */
using ContentSystem.Resources;
using ContentSystem.Scenes;

namespace BRITEVEX.Machines.Resources
{
    public class MachinesSceneFactory : SceneFactory
    {
        public readonly MachinesResourceFactory ResourceFactory;

        public MachinesSceneFactory(MachinesResourceFactory resourceFactory) : base(resourceFactory)
        {
            ResourceFactory = resourceFactory;
        }
    }
}
