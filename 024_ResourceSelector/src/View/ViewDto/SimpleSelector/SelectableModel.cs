/*
 * Wraps row data with a mutable selection flag; the Data reference cannot be reassigned.
 */
namespace ResourceSelector.View.ViewDto.SimpleSelector
{
    public class SelectableModel<T> where T : SelectItemModel
    {
        public SelectableModel(T data)
        {
            Data = data;
        }
        public bool IsSelected;
        public readonly T Data;
    }
}
