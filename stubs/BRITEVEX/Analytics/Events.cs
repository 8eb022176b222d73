// Stand-in written from the program's callers: BRITEVEX.Analytics.Events is used here but not held by this program. Its
// ES is the event-stream events (BRITEVEX.Analytics.EventStreaming.Events.ES) under the name these callers use: a call
// on it is the static event of that name and argument count.
using System.Dynamic;
using System.Linq;

namespace BRITEVEX.Analytics
{
    public partial class Events
    {
        public static dynamic ES { get; set; } = new StreamEvents();

        private sealed class StreamEvents : DynamicObject
        {
            public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
            {
                var method = typeof(EventStreaming.Events.ES).GetMethods()
                    .FirstOrDefault(m => m.IsStatic && m.Name == binder.Name && m.GetParameters().Length == args.Length);
                result = method?.Invoke(null, args);
                return method != null;
            }
        }
    }
}
