// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreNameValueItem is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreNameValueItem
    {
        public virtual string name { get; set; }
        public virtual object value { get; set; }
    }
}
