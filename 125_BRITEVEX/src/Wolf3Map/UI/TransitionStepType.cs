/*
 * Kinds of transition step: intro, regular, and the steps named for moving to and from an FsItem.
 */
namespace BRITEVEX.Wolf3Map.UI
{
    public enum TransitionStepType
    {
        Intro,
        Regular,
        ToFsItem,
        FromFsItem
    }
}
