/*
 * Base row data; Name is what selector rows display and searches match.
 */
namespace ResourceSelector.View.ViewDto.SimpleSelector
{
    public class SelectItemModel
    {
        public string Name;
    }
}
