// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.ITrsService is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial interface ITrsService
    {
        bool Enabled { get; set; }
        global::System.Threading.Tasks.Task RetrieveOneRewardData();
    }
}
