/*
 * Bottom panel arena view that raises a go-to-arena click, takes its background sprite and can
 * close.
 */
using System;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.View
{
    public interface IXHuntBottomPanelArenaView
    {
        event Action GoToArenaClicked;

        void SetArenaBg(SpriteFrameSheet sprite);

        void Close();
    }
}
