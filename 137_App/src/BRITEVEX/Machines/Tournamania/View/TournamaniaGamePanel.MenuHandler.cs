// Written from the program's callers: the tournament panel's menu (TournamaniaGamePanel.MenuHandler) makes its top-3
// list at start (CreateTop3) and fills it later (UpdateTop3: one player icon a place, PlayersCount of them), but no file
// holds the method. The icons go one under the other into the panel's top-3 place, hidden until filled.
using Monosyne.Ext.Layouts.V3;

namespace BRITEVEX.Machines.Tournamania.View
{
    public sealed partial class TournamaniaGamePanel
    {
        public partial class MenuHandler
        {
            private void CreateTop3()
            {
                var layout = new LinearLayout(_panel.Game, LinearLayout.Direction.Vertical);
                _top3UserIcons = new TournamaniaTopUser[PlayersCount];
                for (var i = 0; i < PlayersCount; i++)
                {
                    _top3UserIcons[i] = _uiFactory.CreateAndInitialize<TournamaniaTopUser>();
                    _top3UserIcons[i].Hidden = true;
                    layout.Add(_top3UserIcons[i]);
                }

                _panel._placeItemTop3.AddChild(layout);
            }
        }
    }
}
