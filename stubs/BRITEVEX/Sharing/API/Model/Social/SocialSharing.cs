// Stand-in for BRITEVEX.Sharing.API.Model.Social (the framework's sharing contract): the content of a post to a social
// network's wall (title, description and the parameters of the link back to the game) and the sharing that gives it.
using System.Collections.Generic;

namespace BRITEVEX.Sharing.API.Model.Social
{
    public interface ISocialSharingContentProvider
    {
        SocialSharing AsSocialSharing();
    }

    public class SocialSharing
    {
        public SocialSharing(string title, string description, IDictionary<string, string> urlParameters)
        {
            Title = title;
            Description = description;
            UrlParameters = urlParameters ?? new Dictionary<string, string>();
        }

        public string Title { get; }

        public string Description { get; }

        public IDictionary<string, string> UrlParameters { get; }
    }
}
