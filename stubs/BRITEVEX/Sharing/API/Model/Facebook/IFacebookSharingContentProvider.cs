// Stand-in written from the program's callers: BRITEVEX.Sharing.API.Model.Facebook.IFacebookSharingContentProvider is used here but not held by this program.

namespace BRITEVEX.Sharing.API.Model.Facebook
{
    public partial interface IFacebookSharingContentProvider
    {
    }
}
