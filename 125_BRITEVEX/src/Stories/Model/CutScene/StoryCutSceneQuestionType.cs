/*
 * Kinds of question a story cut scene can carry, from Regular to Auto.
 */
namespace BRITEVEX.Stories.Model.CutScene
{
    public enum StoryCutSceneQuestionType
    {
        Regular,
        ToBeContinued,
        StyleSelection,
        Title,
        NewContentAvailable,
        UpgradeBonus,
        Auto
    }
}
