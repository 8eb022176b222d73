// Stand-in written from the program's callers: BRITEVEX.Components.Html.JackpotRequestor is used here but not held by this program.

namespace BRITEVEX.Components.Html
{
    public partial class JackpotRequestor
    {
        public virtual void Dispose() { }
        public virtual void Start(float arg0) { }
    }
}
