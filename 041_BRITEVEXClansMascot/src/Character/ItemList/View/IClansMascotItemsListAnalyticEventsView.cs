/*
 * Events a list view raises: two parameterless analytics clicks, and a buy click that carries the
 * clicked item model.
 */
using System;
using BRITEVEX.ClansMascot.Character.ItemList.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
    public interface IClansMascotItemsListAnalyticEventsView
    {
        event Action AnalyticsTryItOutButtonClicked;
        event Action AnalyticsBasicItemClicked;
        event Action<ClansMascotScrollItemModel> BuyButtonClicked;
}
}
