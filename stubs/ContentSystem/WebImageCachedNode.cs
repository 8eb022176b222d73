// Stand-in written from the program's callers: ContentSystem.WebImageCachedNode is used here but not held by this program.

namespace ContentSystem
{
    public partial class WebImageCachedNode
    {
        public partial class WebImageCachedNode
        {
            public WebImageCachedNode() { }
            public WebImageCachedNode(dynamic game, global::SF.Common.Network.WebImageLoader arg1, bool arg2) { }
        }
    }
}
