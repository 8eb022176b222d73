/*
 * Routing config shape: service name info and pipe steps keyed by path.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.MAAS.Core.Pipe
{
    public class RoutingConfigDto: IDto
    {
	    public ServiceInfoDto ServiceInfo;
	    public Dictionary<string, NextPipe> Pipes;
    }
}
