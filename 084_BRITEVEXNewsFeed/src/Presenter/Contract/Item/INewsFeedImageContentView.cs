/*
 * Item view that shows an image from a sprite sheet and can clear it again.
 */
using Monosyne.Sprite;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
    public interface INewsFeedImageContentView
        : INewsFeedItemPresenterView, IPresenterView
    {
        void SetImage(SpriteFrameSheet spriteSheet);
        void CleanImage();
    }
}
