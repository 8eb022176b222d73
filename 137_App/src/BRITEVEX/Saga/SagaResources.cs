// The saga's additional resources, which 125/Saga's machine and streak popup controllers name (AdditionalResource) and
// no file holds; nothing reads their members, so it has none.
namespace BRITEVEX.Saga
{
    public static class SagaResources
    {
    }
}
