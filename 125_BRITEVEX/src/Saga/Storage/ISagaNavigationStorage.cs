/*
 * Stores the current saga navigation type as a readable and writable value.
 */
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Storage
{
    public interface ISagaNavigationStorage
    {
        SagaNavigationType SagaNavigationType { get; set; }
    }
}
