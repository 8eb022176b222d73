/*
 * Lists the two tutorial scopes, Island and World, with the default values 0 and 1.
 */
namespace BRITEVEX.Saga.Tutorial.Model
{
    public enum SagaTutorialType
    {
        Island,
        World
    }
}
