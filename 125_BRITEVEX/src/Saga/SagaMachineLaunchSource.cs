/*
 * Holds one integer constant used as a machine launch source value.
 */
namespace BRITEVEX.Saga
{
    public class SagaMachineLaunchSource
    {
        public const int SagaIslandPopup = 21;
    }
}
