/*
 * Contract for a slot component that extends resource loading with initialization, data and model
 * input, start, resource setup and teardown, and an Autofac lifetime scope.
 */
using Autofac;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт слотового компонента.
    /// </summary>
    public interface ISlotComponent : IResourceLoader
    {
        void Initialize();

        void SetData(object param);

        void SetModel(object param);

        void Start();

        void ResourcesInitialize();

        void ResourcesDeinitialize();

        /// <summary>
        /// Есть ли ресурсы?
        /// </summary>
        bool ResourcesHasAny { get; }

        void WithScope(ILifetimeScope scope);
    }
}
