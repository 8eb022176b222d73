/*
 * Describes one slot through its component info, its parameters and an optional protocol version
 * map, and resolves its components on demand. The first SlotComponents call resolves components
 * from the given scope, gives each non-null one the slot parameters and caches the array; later
 * calls return that array and ignore the scope. Component types are likewise listed once and then
 * kept.
 */
using System;
using Autofac;
using Autofac.Core.Lifetime;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.Infra;
using System.Linq;
using BRITEVEX.Games.API.Api;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots
{
    public class SlotData : ISlotData
    {
        private readonly SlotComponentsBase _componentsInfo;
        private SlotComponentBase[] _components;
        private readonly SlotParams _params;
        private List<ComponentType> _types;
        private readonly IReadOnlyDictionary<string, int> _protocolVersionMap;

        public SlotData(SlotComponentsBase componentsInfo, SlotParams @params, IReadOnlyDictionary<string, int> protocolVersionMap = null)
        {
            _componentsInfo = componentsInfo;
            _params = @params;
            // May be null when no version map is given.
            _protocolVersionMap = protocolVersionMap;
        }

        internal SlotParams SlotParameters
        {
            get { return _params; }
        }

        public SlotComponentsBase ComponentsInfo
        {
            get { return _componentsInfo; }
        }

        public ISlotComponent[] SlotComponents(ILifetimeScope scope)
        {
            return GetSlotComponents(scope);
        }

        public bool IsWide
        {
            get { return _params.IsWide; }
        }

        public Type ComponentsInfoType
        {
            get { return ComponentsInfo.GetType(); }
        }

        public void RegisterSlotTypes(ContainerBuilder builder)
        {
            ComponentsInfo.RegisterSlotTypes(builder);
        }

        public IReadOnlyDictionary<string, int> ProtocolVersionMap
        {
            get { return _protocolVersionMap; }
        }

        public ApiType ApiType
        {
            // Always Default for this class.
            get { return ApiType.Default; }
        }

        public void Dispose()
        {
        }

        public IEnumerable<IComponentType> ComponentsTypes
        {
            // GetTypes is enumerated only on the first read; later reads return the stored list.
            get { return _types ?? (_types = _componentsInfo.GetTypes().ToList()); }
        }

        private ISlotComponent[] GetSlotComponents(ILifetimeScope scope)
        {
            // The result is cached after the first call, so a different scope passed later has no
            // effect.
            if (_components != null)
                return _components;

            var collection = new ComponentCollection();

            foreach (var component in _componentsInfo.GetComponents(scope))
            {
                // Null entries from GetComponents are skipped rather than added.
                if (component == null) continue;

                // Each component receives this slot's parameters before it is collected.
                component.Params = _params;

                collection.Add(component);
            }

            _components = collection.ToArray();
            return _components;
        }
    }
}
