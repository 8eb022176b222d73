// Stand-in for the framework's social network message (SF.Common.SocialNetwork.SocialMessage): a title and a text.
namespace SF.Common.SocialNetwork
{
    public class SocialMessage : ISocialMessage
    {
        public SocialMessage(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public string Title { get; }

        public string Message { get; }
    }
}
