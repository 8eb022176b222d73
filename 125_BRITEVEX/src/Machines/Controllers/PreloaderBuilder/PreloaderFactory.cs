/*
 * Builds the loading-screen preloader by having the scene factory create and initialize the
 * loading scene object, then wrapping the resulting node in a Preloader.
 */
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.UI.Controls;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Controllers.PreloaderBuilder
{
    public class PreloaderFactory : IPreloaderFactory
    {
        private readonly MachinesSceneFactory _resourceFactory;

        public PreloaderFactory(MachinesSceneFactory resourceFactory)
        {
            _resourceFactory = resourceFactory;
        }

        public virtual PreloaderBase Build()
        {
            // The as cast yields null when the created object is not a ContainerNode, and that
            // null is then passed to Preloader.
            var node = _resourceFactory.CreateAndInitializeExt("loading/scene.object") as ContainerNode;

            return new Preloader(node);
        }
    }
}
