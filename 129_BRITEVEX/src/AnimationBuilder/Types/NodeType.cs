/*
 * Names four node kinds: a single action and three kinds of group.
 */
namespace BRITEVEX.AnimationBuilder.Types
{
    public enum NodeType
    {
        Single,
        Series,
        Parallel,
        ParallelUntilFirst
    }
}
