/*
 * Contract for reading a protocol version as a string, with no arguments.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ProtocolVersionProvider
{
	public interface IProtocolVersionSource
	{
		string GetProtocolVersion();
	}
}
