/*
 * Shows a given number of banner indicators, highlights one by index, and reports clicks by index.
 */
using System;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public interface IBannerIndicationPresenter
    {
        event Action<int> IndicationClicked;
        void ShowIndicators(int count);
        void HighlightIndicator(int index);
    }
}
