// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.ImplementationsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public static partial class ImplementationsExtensions
    {
        /// <summary>
        /// Extension method on MultiDefaultSlotWithFeatureManagerComponents that takes one Type;
        /// its body is empty, so a call returns at once and changes nothing.
        /// </summary>
        public static void Append(this global::BRITEVEX.Machines.Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents self, global::System.Type arg0) { }
        /// <summary>
        /// Takes two types; like the other methods here, it does nothing with self or either
        /// argument.
        /// </summary>
        public static void AppendAs(this global::BRITEVEX.Machines.Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents self, global::System.Type arg0, global::System.Type arg1) { }
        /// <summary>
        /// Takes two types and a flag; none of them is read, so the flag's value makes no
        /// difference.
        /// </summary>
        public static void Replace(this global::BRITEVEX.Machines.Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents self, global::System.Type arg0, global::System.Type arg1, bool arg2) { }
        /// <summary>
        /// A null or empty type array does not fail here, as the array is never read.
        /// </summary>
        public static void SetAliases(this global::BRITEVEX.Machines.Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents self, global::System.Type arg0, global::System.Type[] arg1) { }
    }
}
