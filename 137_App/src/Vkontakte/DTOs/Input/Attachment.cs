namespace Vkontakte.DTOs.Input
{
    /// <summary>
    /// Media already on the network to attach to a wall post, sent as &lt;type&gt;&lt;owner id&gt;_&lt;media id&gt;
    /// (e.g. photo100_45).
    /// </summary>
    internal class Attachment
    {
        public AttachmentType Type { get; set; }

        public long OwnerId { get; set; }

        public long MediaId { get; set; }

        public override string ToString() => TypeName(Type) + OwnerId + "_" + MediaId;

        private static string TypeName(AttachmentType type)
        {
            switch (type)
            {
                case AttachmentType.Document: return "doc";
                case AttachmentType.MarketAlbum: return "market_album";
                case AttachmentType.AudioPlaylist: return "audio_playlist";
                default: return type.ToString().ToLowerInvariant();
            }
        }
    }
}
