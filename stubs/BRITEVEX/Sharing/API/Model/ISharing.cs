// Stand-in for BRITEVEX.Sharing.API.Model.ISharing (the framework's sharing contract): something the player shares; its
// content comes from the content provider a sharing service knows (e.g. ISocialSharingContentProvider).
namespace BRITEVEX.Sharing.API.Model
{
    public interface ISharing
    {
    }
}
