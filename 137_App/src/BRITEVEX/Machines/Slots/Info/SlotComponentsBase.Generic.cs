// Written from the program's callers (the machines' SlotComponentsNNN): the generic forms of the component list's edits that
// the machines call (Replace<TOld, TNew>(), Append<T>(), InsertInsteadOf<TOld, TNew>(), AppendAs<T, TBase>(), Remove<T>(),
// SetAliases<T>(...), SetAliases<T, TAlias>(), SetAliases<T, TAlias1, TAlias2>()),
// each the Type form of SlotComponents.base.cs for the types named.
using System;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Info
{
    public abstract partial class SlotComponentsBase
    {
        protected void Replace<TOld, TNew>(bool appendAliases = false) =>
            Replace(typeof(TOld), typeof(TNew), appendAliases);

        /// <returns>The component appended, to give it aliases in the chained form 502 calls.</returns>
        protected AppendedComponent Append<T>()
        {
            Append(typeof(T));
            return new AppendedComponent(this, typeof(T));
        }

        protected void InsertInsteadOf<TOld, TNew>() =>
            InsertInsteadOf(typeof(TOld), typeof(TNew));

        protected void AppendAs<T, TBase>() => AppendAs(typeof(T), typeof(TBase));

        protected void Remove<T>() => Remove(typeof(T));

        protected void SetAliases<T>(params Type[] aliases) => SetAliases(typeof(T), aliases);

        protected void SetAliases<T, TAlias>() => SetAliases(typeof(T), typeof(TAlias));

        protected void SetAliases<T, TAlias1, TAlias2>() => SetAliases(typeof(T), typeof(TAlias1), typeof(TAlias2));

        /// <summary>A component just appended to the list.</summary>
        protected sealed class AppendedComponent
        {
            private readonly SlotComponentsBase _components;
            private readonly Type _type;

            public AppendedComponent(SlotComponentsBase components, Type type)
            {
                _components = components;
                _type = type;
            }

            /// <summary>The component is also found under the aliases.</summary>
            public void SetAliases(params Type[] aliases) => _components.SetAliases(_type, aliases);
        }
    }
}
