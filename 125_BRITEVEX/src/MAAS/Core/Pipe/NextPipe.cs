/*
 * A routing step: path, placement and method codes, and an auto-run flag.
 */
using SF.Common.Dto;

namespace BRITEVEX.MAAS.Core.Pipe
{
    public class NextPipe: IDto
    {
	    public string Next;
	    public int RequestPlacement;
	    public int HttpMethod;
	    public bool IsAuto;
    }
}
