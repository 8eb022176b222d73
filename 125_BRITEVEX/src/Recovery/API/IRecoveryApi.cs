/*
 * API call that fetches the recoverable types as a RecoveryDto.
 */
using System.Threading.Tasks;
using BRITEVEX.Recovery.Dto;

namespace BRITEVEX.Recovery.API
{
	public interface IRecoveryApi
	{
		Task<RecoveryDto> GetRecoverableTypes();
	}
}
