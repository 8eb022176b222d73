/*
 * Widget view exposing only a parameterless Clicked event.
 */
using System;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.View
{
    public interface IHeroWidgetView
    {
        event Action Clicked;
    }
}
