/*
 * Queue that NextPipeCaller fills with each pipe reply, oldest first.
 */
using System.Collections.Generic;
using JsonParser.Implementation;

namespace BRITEVEX.MAAS.Core.Pipe
{
    public class MaasResponseHolder
    {
	    public Queue<JsonObject> Response { get; } = new Queue<JsonObject>();
    }
}
