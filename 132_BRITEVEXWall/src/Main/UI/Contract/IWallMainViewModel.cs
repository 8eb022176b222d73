/*
 * Keeps wall messages per tab. It is initialized from start parameters, adds messages, and returns
 * all or only the last messages of a tab. It also tells whether a channel belongs to a tab and
 * raises per-tab active item counts on refresh.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallMainViewModel
    {
        void Initialize(WallStartParameters wallStartParameters);
        List<IWallMessageModel> GetMessages(WallTab tab);
        void AddMessages(IWallMessageModel[] messages);
        bool IsChannelInTab(WallTab tab, string channel);
        IWallMessageModel[] GetLastMessagesInTab(WallTab tab);
     
        event Action<WallTab, int> ActiveItemsCounterUpdated;
        void RefreshActiveItemsCounters();
    }
}
