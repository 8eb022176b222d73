/*
 * Holds one service name string for the routing config.
 */
using SF.Common.Dto;

namespace BRITEVEX.MAAS.Core.Pipe
{
    public class ServiceInfoDto: IDto
    {
	    public string ServiceName;
    }
}
