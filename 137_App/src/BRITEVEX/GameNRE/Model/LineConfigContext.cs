// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.LineConfigContext is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class LineConfigContext
    {
        public LineConfigContext() { }
        public LineConfigContext(dynamic arg0, dynamic arg1) { }
    }
}
