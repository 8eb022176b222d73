// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.Model.IChestProgressionMessageModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.Model
{
    public partial interface IChestProgressionMessageModel
    {
    }
}
