// The wall's active tab, and when it changes.
using System;
using BRITEVEX.Wall.API;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallTabStatus
    {
        WallTab ActiveTab { get; }

        event Action TabChanged;
    }
}
