// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Common.View.TableView.ICardsHistoryTableView is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    public partial interface ICardsHistoryTableView
    {
    }
}
