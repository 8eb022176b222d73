/*
 * Declares the engine module interface, which combines the scene-startable and exception-handling
 * module contracts. It also declares an abstract base that is marked as depending on this
 * interface and the core module, and whose protected constructor is the injection constructor.
 */
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Di.Attributes;
using Monosyne.Ext;
using Monosyne.Modularity;
using Monosyne.Modularity.Attributes;
using SM.TheWheel.Core;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IArtEngineModule : IApplicationSceneStartableModule, IApplicationExceptionModule
    {
    }

    [DependsOn(typeof(IArtEngineModule), typeof(ICoreModule))]
    public abstract class ArtEngineModuleBase : ApplicationSceneStartableModule, IArtEngineModule
    {
        [InjectionConstructor]
        protected ArtEngineModuleBase()
        {
        }
    }
}
