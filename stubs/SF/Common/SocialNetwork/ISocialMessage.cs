// Stand-in for the framework's social network message (SF.Common.SocialNetwork.ISocialMessage): the title and text of
// an app request sent to friends.
namespace SF.Common.SocialNetwork
{
    public interface ISocialMessage
    {
        string Title { get; }

        string Message { get; }
    }
}
