/*
 * Fetches the "Jackpot/Avatars" content node on the first LoadAvatar call and reuses it on later
 * calls. Each call loads one avatar sprite sheet from that node by zero-based index, and Dispose
 * releases the node.
 */
using ContentSystem;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Sprite;
using System;

namespace BRITEVEX.Jackpot
{
    public class JackpotStandaloneAvatarProvider : IDisposable
    {
        private readonly IContentProvider _contentProvider;
        private ContentNode _contentNode;

        public JackpotStandaloneAvatarProvider(IContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
        }

        public SpriteFrameSheet LoadAvatar(int index)
        {
            _contentNode = _contentNode ?? _contentProvider.Get("Jackpot/Avatars");

            // The index is zero-based but file names start at one, so index 0 loads "Avatar1.spr".
            string avatarImgName = string.Format("Avatar{0}.spr", index + 1);
            return _contentNode.ContentManager.Load<SpriteFrameSheet>(avatarImgName);
        }

        public void Dispose()
        {
            _contentNode.DisposeIfNotNull();
        }
    }
}
