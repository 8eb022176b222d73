// Stand-in for BRITEVEX.Sharing.API.Model.Facebook.IFacebookSharingContentProvider (the framework's sharing contract):
// a sharing that can be posted as a Facebook story.
namespace BRITEVEX.Sharing.API.Model.Facebook
{
    public interface IFacebookSharingContentProvider
    {
        FacebookSharing AsFacebookSharing();
    }
}
