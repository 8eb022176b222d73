/*
 * Service that returns the recoverable types as a RecoveryModel rather than a DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.Recovery.Model;

namespace BRITEVEX.Recovery.Service
{
	public interface IRecoveryService
	{
		Task<RecoveryModel> GetRecoverableTypes();
	}
}
