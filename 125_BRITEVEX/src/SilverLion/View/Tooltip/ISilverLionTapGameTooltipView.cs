/*
 * Tooltip view raising show requests with an int id, and showing an item's tooltip from tile
 * counts and int-keyed texts.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SilverLion.View.Tooltip
{
    public interface ISilverLionTapGameTooltipView : IPresenterView
    {
        event Action<int> OnTooltipShowRequested;
        void ShowTooltip(int itemId, int maxTilesCount, int tilesCount, Dictionary<int, string> tooltipTexts);
    }
}
