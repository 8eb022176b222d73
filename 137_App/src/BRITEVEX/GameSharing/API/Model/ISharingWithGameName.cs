// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.ISharingWithGameName is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial interface ISharingWithGameName
    {
        string GameName { get; set; }
    }
}
