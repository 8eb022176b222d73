// Stand-in written from the program's callers: BRITEVEX.Viper.Flow.FlowExtensions is used here but not held by this program.

namespace BRITEVEX.Viper.Flow
{
    public static partial class FlowExtensions
    {
        public static void Then<TTResult>(this global::System.Threading.Tasks.Task<TTResult> self, dynamic complete, global::System.Threading.CancellationToken disposeToken) { }
    }
}
