/*
 * Payload tagged with a string id, either given or taken from a new GUID, used to match command
 * replies to their requests.
 */
using System;

namespace EventBus.Extensions.RemoteApi
{
    public class GuidableObject<T>
    {
        public GuidableObject(T payload, string id)
        {
            Payload = payload;
            Id = id;
        }
        
        public GuidableObject(T payload)
        {
            Id = Guid.NewGuid().ToString();
            Payload = payload;
        }
        
        public string Id { get; }
        public T Payload { get; }
    }
}
