/*
 * Takes an array of view data; TViewData is contravariant, so a view for a base type can stand in
 * where a derived type's view is expected.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    internal interface ICardsTableView<in TViewData>
    {
        void SetData(TViewData[] viewModels);
    }
}
