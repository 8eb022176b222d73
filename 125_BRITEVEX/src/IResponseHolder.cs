/*
 * Declares read access to the current and previous spin responses.
 */
using BRITEVEX.Machines.Networking.Model;

public interface IResponseHolder
{
    SpinResponseEx CurrentResponse { get; }
    SpinResponseEx PreviousResponse { get; }
}
