/*
 * Setter and getter pair for an int array of bucket configuration.
 */
namespace BRITEVEX.Pachinko.DataStorage
{
    public interface IPachinkoBucketsConfigStorage
    {
        void SetBucketsConfig(int[] bucketsConfig);

        int[] GetBucketsConfig();
    }
}
