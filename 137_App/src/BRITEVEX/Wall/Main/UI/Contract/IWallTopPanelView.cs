// The clan wall popup's top panel as its presenter sees it: the wall's name, the tabs and their drop-down menu, the
// unread counter, close and back; it holds the paste button too.
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using BRITEVEX.Wall.API;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallTopPanelView : IWallPasteLogicView
    {
        Dictionary<WallTab, string> TabNames { get; }
        event Action BackBtnClicked;
        event Action CloseClicked;
        void ClosePopup();
        event Action DropDownButtonClicked;
        ContainerNode DropDownMenuContainer { get; }
        void HideDropDownMenu();
        void SetCounter(int counter);
        void SetTabNameText(string tabName);
        void SetWallNameText(string text);
        void ShowDropDownMenu(int itemNumbers);
    }
}
