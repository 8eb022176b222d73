/*
 * Result and reply shapes for wall posting; of PostToWall, PostToWallDialogController fills only
 * Type.
 */
using System;

namespace Odnoklassniki.Old.Model.Dto
{
    [Obsolete("Refactor")]
    public class PostToWall
    {
        public string Id;
        public string Type;
    }

    internal class PostToWallDto
    {
        public string Post;
    }

    internal class ShareLinkDto
    {
        public string HistoryId;
    }
}
