using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.TrophyMachine.WinningScreen.View
{
    /// <summary>
    /// Represents fg with image and title.
    /// </summary>
    public interface IWinningScreenItem
    {
        /// <summary>
        /// Happens when open animation was played.
        /// </summary>
        event System.Action<IWinningScreenItem> OnOpenAnimationPlayed;

        /// <summary>
        /// Played animation of appearing.
        /// </summary>
        /// <returns>Awaited task.</returns>
        Task PlayOpenAnimation(CancellationToken token);

        /// <summary>
        /// Sets item's text.
        /// </summary>
        /// <param name="text">Item's text.</param>
        void SetText(string text);

        /// <summary>
        /// Sets Item's image.
        /// </summary>
        /// <param name="sprite">Item's image.</param>
        void SetImage(Monosyne.Sprite.SpriteFrameSheet sprite);
    }
}
