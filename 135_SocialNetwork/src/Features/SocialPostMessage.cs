namespace SocialNetwork.Features
{
    /// <summary>
    /// Describes message to post in social network by current authorized user.
    /// </summary>
    public class SocialPostMessage
    {
        /// <summary>
        /// Gets or sets user identifier which uses this message.
        /// </summary>
        public string UserId;

        /// <summary>
        /// Gets or sets message title.
        /// </summary>
        public string Title;
        
        /// <summary>
        /// Gets or sets optional message caption.
        /// </summary>
        public string Caption;

        /// <summary>
        /// Gets or sets message description.
        /// </summary>
        public string Description;

        /// <summary>
        /// Gets or sets link url.
        /// </summary>
        public string LinkUrl;
        /// <summary>
        /// Optional image URL shown with the post.
        /// </summary>
        public string PictureUrl;
        /// <summary>
        /// Optional action attached to the post.
        /// </summary>
        public string Action;
    }
}
