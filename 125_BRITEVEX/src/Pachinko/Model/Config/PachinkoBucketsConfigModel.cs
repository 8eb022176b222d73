/*
 * Wraps a bucket-config integer array in a single field.
 */
namespace BRITEVEX.Pachinko.Model.Config
{
    public class PachinkoBucketsConfigModel
    {
        public int[] bucketsConfig;
    }
}
