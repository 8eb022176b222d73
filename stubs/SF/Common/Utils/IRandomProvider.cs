// Stand-in for the framework's source of random numbers (SF.Common.Utils.IRandomProvider).
namespace SF.Common.Utils
{
    public interface IRandomProvider
    {
        /// <summary>A whole number from min (included) to max (left out).</summary>
        int GetInt(int min, int max);
    }
}
