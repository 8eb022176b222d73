/*
 * Keeps one bucket-config array in memory; the getter returns the stored reference, or null before
 * any set.
 */
namespace BRITEVEX.Pachinko.DataStorage
{
    public class PachinkoBucketsConfigStorage : IPachinkoBucketsConfigStorage
    {
        private int[] _bucketsConfig;

        public void SetBucketsConfig(int[] bucketsConfig)
        {
            _bucketsConfig = bucketsConfig;
        }

        public int[] GetBucketsConfig()
        {
            return _bucketsConfig;
        }
    }
}
