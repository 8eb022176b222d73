/*
 * Arena header view that sets its appearance with or without animation, progress and expiration as
 * ready strings, title and hunt icons, and active state, and exposes a plural text resolver for
 * the timer.
 */
using BRITEVEX.Localization.API.PluralText;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntArenaHeaderView
    {
        IPluralTextResolver TimerTextResolver { get; }

        void SetAppearBehaviour(bool withAnimation);
        void SetProgress(string progressStr);
        void SetTitle(SpriteFrameSheet icon);
        void SetHuntIcon(SpriteFrameSheet icon);
        void SetExpiration(string expirationStr);
        void SetActive(bool active);
    }
}
