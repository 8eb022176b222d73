/*
 * Contract for receiving protocol versions as a read-only map of string keys to int values.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.ProtocolVersionProvider
{
	public interface IProtocolVersionTarget
	{
		void SetProtocolVersion(IReadOnlyDictionary<string, int> source);
	}
}
