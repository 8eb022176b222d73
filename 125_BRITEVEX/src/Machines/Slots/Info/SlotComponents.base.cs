/*
 * Keeps an ordered list of component entries that a subclass builds in Register and then
 * Configure, and later turns that list into live components. Each entry holds the concrete type,
 * the base type it is looked up by, optional alias types and an optional initialize action. The
 * editing helpers change the list in place and find entries through IndexOf, which matches either
 * the concrete or the base type. Because Replace keeps the base type, an entry stays reachable by
 * its first base type after any number of replacements. GetComponents creates each entry through
 * the ComponentFactory and runs its action on the new instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Autofac;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Bind;

namespace BRITEVEX.Machines.Slots.Info
{
    /// <summary>
    /// One list entry: the concrete type to create, the base type used for lookups and subclass
    /// checks, the aliases, and an action run on each created instance.
    /// </summary>
    public class ComponentType : IComponentType
    {
        readonly Type _type;
        readonly Type _baseType;
        readonly Type[] _aliasTypes;

        /// <summary>
        /// Null means nothing runs after creation; GetComponents guards the call with ?.Invoke.
        /// </summary>
        public Action<object> InitializeAction;
        /// <summary>
        /// Only the Dev helpers set this. DevRemove and DevReplace refuse entries where it is
        /// false.
        /// </summary>
        public bool IsDev;

        public ComponentType(Type type, Type baseType, Action<object> initializeAction, Type[] aliasTypes = null)
        {
            _type = type;
            _baseType = baseType;
            // Stays null when no aliases are given; GetAliases treats null as an empty array.
            _aliasTypes = aliasTypes;
            InitializeAction = initializeAction;
        }

        public Type BaseType => _baseType;

        public Type Type => _type;

        public Type[] AliasTypes => _aliasTypes;
    }

    public abstract partial class SlotComponentsBase
    {
        readonly ComponentFactory _controllerContext;
        /// <summary>
        /// Holds the scope from the most recent GetComponents call.
        /// </summary>
        public ILifetimeScope Scope;

        protected readonly Components.Infra.SlotContext SlotContext;
        /// <summary>
        /// Order matters: GetComponents creates components in list order, and IndexOf returns the
        /// first match.
        /// </summary>
        List<ComponentType> _components;

        protected abstract void Register();
        protected abstract void Configure();

        protected SlotComponentsBase(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext)
        {
            _controllerContext = controllerContext;
            SlotContext = slotContext;

            _components = new List<ComponentType>();
            // Register and then Configure run from this base constructor, so both run before any
            // derived constructor body does.
            Register();
            Configure();
        }

        public IEnumerable<ComponentType> GetTypes()
        {
            return _components;
        }

        /// <summary>
        /// Select is lazy, so components are created only while the result is enumerated, and each
        /// new enumeration creates a fresh set of instances. Scope is set at call time, before any
        /// instance is created.
        /// </summary>
        public IEnumerable<SlotComponentBase> GetComponents(ILifetimeScope scope)
        {
            Scope = scope;
            return _components.Select(t =>
            {
                var component = _controllerContext.Create(t.Type, scope);
                t.InitializeAction?.Invoke(component);

                return component;
            });
        }

        /// <summary>
        /// Leaves an empty list, so GetTypes and GetComponents yield nothing until entries are
        /// appended again.
        /// </summary>
        public void ResetComponents()
        {
            _components = new List<ComponentType>();
        }

        public void RegisterSlotTypes(ContainerBuilder containerBuilder)
        {
            RegisterSlotTypesInternal(containerBuilder);
        }

        protected virtual void RegisterSlotTypesInternal(ContainerBuilder containerBuilder)
        {
        }

        /// <summary>
        /// With the Conditional attribute, calls to this method are dropped unless DEV_BUILD is
        /// defined where the call is compiled.
        /// </summary>
        [Conditional("DEV_BUILD")]
        protected void DevAppend(Type t)
        {
            _components.Add(new ComponentType(t, t, null) { IsDev = true });
        }

        [Conditional("DEV_BUILD")]
        protected void DevRemove(Type t)
        {
            // With no match, IndexOf returns -1 and the indexer throws ArgumentOutOfRangeException
            // before the IsDev check is reached.
            var index = IndexOf(t);
            if (!_components[index].IsDev)
            {
                throw new InvalidOperationException($"You can't remove component '{t.Name}' in DEV build");
            }

            _components.RemoveAt(index);
        }

        [Conditional("DEV_BUILD")]
        protected void DevReplace(Type tOld, Type tNew)
        {
            var index = IndexOf(tOld);
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }

            if (!_components[index].IsDev)
            {
                throw new InvalidOperationException($"You can't replace component '{tOld.Name}' in DEV build");
            }

            // The new type must derive from the entry's base type, not merely from tOld. The
            // entry's aliases and initialize action are dropped.
            var tBase = _components[index].BaseType;
            if (!tNew.GetTypeInfo().IsSubclassOf(tBase))
            {
                throw new ArgumentException();
            }

            _components[index] = new ComponentType(tNew, tBase, null) { IsDev = true };
        }

        [Conditional("DEV_BUILD")]
        protected void DevConfigure<T>(Action<T> initializeAction) where T : SlotComponentBase
        {
            var index = IndexOf(typeof(T));
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }

            // Overwrites any earlier initialize action, but keeps the aliases.
            _components[index] = new ComponentType(_components[index].Type, _components[index].BaseType, GetAction(initializeAction), _components[index].AliasTypes);
        }

        /// <summary>
        /// Unlike Replace, this does no subclass check. The new type becomes its own base type, and
        /// the old action and aliases are dropped, so later lookups by tOld no longer find this
        /// entry.
        /// </summary>
        protected void InsertInsteadOf(Type tOld, Type tNew)
        {
            var index = IndexOf(tOld);
            if (index < 0)
            {
                throw new InvalidOperationException($"Сomponent '{tOld.Name}' is missing");
            }

            _components[index] = new ComponentType(tNew, tNew, null);
        }

        protected void Append(Type t)
        {
            _components.Add(new ComponentType(t, t, null));
        }

        /// <summary>
        /// The entry's action passes data to InitData only when the created component implements
        /// IFeatureCore; other components ignore it.
        /// </summary>
        protected void Append(Type type, Dictionary<string, object> data)
        {
            AppendAs(type, type, data, Array.Empty<Type>());
        }

        [Conditional("DEV_BUILD")]
        protected void DevAppend(Type type, Dictionary<string, object> data, params Type[] aliasTypes)
        {
            AppendAs(type, type, data, aliasTypes ?? Array.Empty<Type>());
        }

        protected void AppendAs(Type type, Type tBase, Dictionary<string, object> data, params Type[] aliasTypes)
        {
            // The lambda captures the data dictionary itself, so every instance created from this
            // entry receives the same dictionary.
            _components.Add(new ComponentType(type, tBase, (object component) =>
            {
                if (component is IFeatureCore feature)
                    feature.InitData(data);
            }, aliasTypes));
        }

        protected void Append<T>(Action<T> initializeAction) where T : SlotComponentBase
        {
            // The entry's base type is T itself.
            _components.Add(GetValue(initializeAction));
        }

        protected void AppendAs(Type t, Type tBase)
        {
            _components.Add(new ComponentType(t, tBase, null));
        }

        /// <summary>
        /// tBase is checked against both the concrete and base types of existing entries. For
        /// example, an entry whose concrete type equals tBase also blocks the append.
        /// </summary>
        protected void AppendIfNotExist(Type t, Type tBase)
        {
            if (IndexOf(tBase) == -1)
                AppendAs(t, tBase);
        }

        protected void AppendAs<T, TBase>(Action<T> initializeAction) where T : TBase where TBase : SlotComponentBase
        {
            // The entry is looked up by TBase, and the action is cast to T when it runs.
            _components.Add(GetValue<T, TBase>(initializeAction));
        }

        /// <summary>
        /// With no match, IndexOf returns -1 and RemoveAt throws ArgumentOutOfRangeException. Only
        /// the first matching entry is removed.
        /// </summary>
        protected void Remove(Type t)
        {
            var index = IndexOf(t);
            _components.RemoveAt(index);
        }

        /// <summary>
        /// Example: for an entry with Type A, Base A and null aliases, Replace(A, B, true) with B
        /// deriving from A gives Type B, Base A and aliases [A]; with false the aliases become
        /// null. The initialize action is always dropped. Because IsSubclassOf is strict, passing
        /// the base type itself as tNew throws ArgumentException.
        /// </summary>
        protected void Replace(Type tOld, Type tNew, bool appendAliases = false)
        {
            var index = IndexOf(tOld);
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }

            var prevType = _components[index];
            var tBase = prevType.BaseType;
            if (!tNew.GetTypeInfo().IsSubclassOf(tBase))
            {
                throw new ArgumentException();
            }

            _components[index] = new ComponentType(tNew, tBase, null, appendAliases ? GetAliases(prevType) : null);
        }

        /// <summary>
        /// Replaces the whole alias list, discarding earlier aliases, including any that Replace
        /// appended. Each alias must be assignable from tCurrent and must differ from the entry's
        /// type and base type; otherwise ArgumentException is thrown before anything changes. The
        /// initialize action is kept.
        /// </summary>
        protected void SetAliases(Type tCurrent, params Type[] tAliases)
        {
            var index = IndexOf(tCurrent);
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }

            var prevType = _components[index];

            foreach (var t in tAliases)
                if (!t.GetTypeInfo().IsAssignableFrom(tCurrent.GetTypeInfo())
                    || t == prevType.Type || t == prevType.BaseType)
                    throw new ArgumentException();
            _components[index] = new ComponentType(
                prevType.Type,
                prevType.BaseType,
                prevType.InitializeAction,
                tAliases);
        }

        /// <summary>
        /// With throwIfAbsent false, a missing TOld makes the call do nothing. Unlike the Type
        /// overload, the given action is kept on the new entry.
        /// </summary>
        protected void Replace<TOld, TNew>(Action<TNew> initializeAction, bool appendAliases = false, bool throwIfAbsent = true) where TOld : SlotComponentBase where TNew : SlotComponentBase
        {
            var index = IndexOf(typeof(TOld));
            if (index < 0)
            {
                if (!throwIfAbsent)
                {
                    return;
                }

                throw new IndexOutOfRangeException();
            }

            var prevType = _components[index];
            var tBase = prevType.BaseType;
            if (!typeof(TNew).GetTypeInfo().IsSubclassOf(tBase))
            {
                throw new ArgumentException();
            }

            _components[index] = new ComponentType(typeof(TNew), tBase, GetAction(initializeAction), appendAliases ? GetAliases(prevType) : null);
        }

        /// <summary>
        /// Replaces any earlier action, including the InitData action that AppendAs with data sets;
        /// ConfigureMerge keeps that action instead.
        /// </summary>
        protected void Configure<T>(Action<T> initializeAction) where T : SlotComponentBase
        {
            var index = IndexOf(typeof(T));
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }

            _components[index] = new ComponentType(_components[index].Type, _components[index].BaseType, GetAction(initializeAction), _components[index].AliasTypes);
        }

        protected void ConfigureMerge<T>(Action<T> initializeAction) where T : SlotComponentBase
        {
            var index = IndexOf(typeof(T));
            if (index < 0)
                throw new InvalidOperationException($"SlotComponent {typeof(T)} not found");

            // Example: if prev sets X and the new action sets Y, each created component gets X
            // first and then Y.
            var prev = _components[index].InitializeAction;
            _components[index] = new ComponentType(_components[index].Type, _components[index].BaseType,
                o =>
                {
                    if (prev != null)
                        prev(o);
                    GetAction(initializeAction)(o);
                }, _components[index].AliasTypes);
        }

        /// <summary>
        /// A linear scan that returns the first entry whose base or concrete type equals t exactly.
        /// Derived types and aliases never match, and the result is -1 when nothing matches.
        /// </summary>
        protected int IndexOf(Type t)
        {
            for (var index = 0; index < _components.Count; index++)
            {
                var componentType = _components[index];
                if (componentType.BaseType == t || componentType.Type == t)
                {
                    return index;
                }
            }

            return -1;
        }

        [Conditional("DEV_BUILD")]
        void CheckComponent(int index)
        {
            var component = _components[index];
            if (component.IsDev)
            {
                throw new InvalidOperationException($"You can't change '{component.Type.Name}' component. Try use Dev analog");
            }
        }

        /// <summary>
        /// Example: aliases [I1] and type X give [I1, X], and null aliases give [X]. Resize always
        /// builds a new array here, so the previous entry's alias array is left as it was.
        /// </summary>
        static Type[] GetAliases(ComponentType prevType)
        {
            var aliases = prevType.AliasTypes ?? new Type[0];
            Array.Resize(ref aliases, aliases.Length + 1);
            aliases[aliases.Length - 1] = prevType.Type;
            return aliases;
        }

        static ComponentType GetValue<T>(Action<T> initializeAction) where T : SF.Common.Controllers.Infra.ControllerBase
        {
            // The concrete type doubles as the base type.
            return new ComponentType(typeof(T), typeof(T), GetAction(initializeAction));
        }

        static ComponentType GetValue<TNew, TOld>(Action<TNew> initializeAction) where TNew : SF.Common.Controllers.Infra.ControllerBase
        {
            // AppendAs passes TBase as TOld, so the entry is looked up by the base type.
            return new ComponentType(typeof(TNew), typeof(TOld), GetAction(initializeAction));
        }

        /// <summary>
        /// A null action stays null, so GetComponents skips the call. Otherwise the wrapper casts
        /// the created object to T, and that cast throws InvalidCastException if the object is of
        /// another type.
        /// </summary>
        static Action<object> GetAction<T>(Action<T> initializeAction)
        {
            if (initializeAction == null)
            {
                return null;
            }

            return o => initializeAction((T)o);
        }
    }
}
