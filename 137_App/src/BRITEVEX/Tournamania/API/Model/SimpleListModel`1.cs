// Stand-in written from the program's callers: BRITEVEX.Tournamania.API.Model.SimpleListModel is used here but not held by this program.

namespace BRITEVEX.Tournamania.API.Model
{
    public partial class SimpleListModel<T>
    {
        public SimpleListModel() { }
        public SimpleListModel(dynamic prizeDistribution) { }
    }
}
