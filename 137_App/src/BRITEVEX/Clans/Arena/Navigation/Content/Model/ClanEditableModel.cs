// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Content.Model.ClanEditableModel is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public partial class ClanEditableModel
    {
    }
}
