/*
 * Contract for building a scroll TableNode of a given size, creating each list item through the
 * supplied factory.
 */
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using System;
using Monosyne;

namespace BRITEVEX.ClansMascot.Character.ItemList
{
    public interface IClansMascotItemsScrollBuilder
    {
        TableNode Build(Size scrollSize, Func<ClansMascotListItem> itemFactory);
    }
}
