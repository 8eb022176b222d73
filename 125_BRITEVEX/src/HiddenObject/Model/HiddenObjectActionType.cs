/*
 * Round action kinds, hint used or item clicked; HintUsed is zero.
 */
namespace BRITEVEX.HiddenObject.Model {
    public enum HiddenObjectActionType {
        HintUsed,
        ItemClicked
    }
}
