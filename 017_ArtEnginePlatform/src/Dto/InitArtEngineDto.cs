/*
 * Request to start an engine: an ArtEngineIdDto plus a free-form Message dictionary, written flat
 * with ResourceTag, ResourcePath and Message at the top level.
 */
using System.Collections.Generic;
using ArtEngine.Platform.Contracts;
using EventBus.Events.Data;

namespace ArtEngine.Platform.Dto
{
    public class InitArtEngineDto : IFastDeserializable, IFastSerializable
    {
        public ArtEngineIdDto Id;
        public IDictionary<string, object> Message = new Dictionary<string, object>();

        public InitArtEngineDto()
        {
            Id = new ArtEngineIdDto();
        }

        public string ResourcePath
        {
            get { return Id.ResourcePath; }
            set { Id.ResourcePath = value; }
        }

        public string ResourceTag
        {
            get { return Id.ResourceTag; }
            set { Id.ResourceTag = value; }
        }

        public void Deserialize(IDictionary<string, object> data)
        {
            // Id reads ResourceTag and ResourcePath from the top level of the same dictionary, not
            // from a nested entry.
            Id.Deserialize(data);

            // Without a "Message" key the current dictionary is kept, which for a new instance is
            // empty.
            if (data.ContainsKey("Message"))
            {
                Message = (IDictionary<string, object>) data["Message"];
            }
        }

        public IDictionary<string, object> Serialize()
        {
            var res = Id.Serialize();
            res.Add("Message", Message);

            return res;
        }
    }
}
