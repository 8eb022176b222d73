/*
 * Exposes the IDataViewBinding that ties a cards table to its data.
 */
using Monosyne.MVC;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
    internal interface ICardsTableDataViewBinding
    {
        IDataViewBinding Binding { get; }
    }
}
