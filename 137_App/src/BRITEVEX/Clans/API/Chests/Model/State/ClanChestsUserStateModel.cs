// A clan member's standing in the clan chests' cycle (BRITEVEX.Clans.API.Chests.Model.State.ClanChestsUserStateModel):
// the member and the points the member brought in this cycle.
namespace BRITEVEX.Clans.API.Chests.Model.State
{
    public class ClanChestsUserStateModel
    {
        /// <summary>A member with no points in this cycle.</summary>
        public static readonly ClanChestsUserStateModel Empty = new ClanChestsUserStateModel();

        public string UserId { get; set; }

        public long Points { get; set; }
    }
}
