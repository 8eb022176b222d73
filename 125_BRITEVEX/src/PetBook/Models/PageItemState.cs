/*
 * Page item states numbered 0 to 5, with Disabled first and DuplicateAnim last.
 */
namespace BRITEVEX.PetBook.Models
{
    public enum PageItemState
    {
        Disabled,
        Enabled,
        EnabledAndNew,
        EnabledAndDuplicate,
        NewAnim,
        DuplicateAnim,
    }
}
