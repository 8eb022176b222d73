/*
 * Request results carry a ResultState, and the generic form adds a covariant Result; Cancelled is
 * the default state value.
 */
namespace BRITEVEX.Machines.Networking.Common
{
    public interface IMachinesRequestResult
    {
        ResultState State { get;}
    }

    public interface IMachinesRequestResult<out T>:IMachinesRequestResult
    {
        T Result { get; }
    }

    public enum ResultState
    {
        Cancelled,
        Completed,
        Invalid
    }
}
