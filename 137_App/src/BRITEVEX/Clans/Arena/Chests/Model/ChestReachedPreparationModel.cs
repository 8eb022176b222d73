// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Chests.Model.ChestReachedPreparationModel is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Chests.Model
{
    public partial class ChestReachedPreparationModel
    {
        public virtual string Description { get; set; }
        public virtual string ImageUrl { get; set; }
        public virtual string Title { get; set; }
    }
}
