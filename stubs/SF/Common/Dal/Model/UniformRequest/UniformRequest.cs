// Stand-in for the framework's uniform request (SF.Common.Dal.Model.UniformRequest.UniformRequest): the fields of a
// server call, added one by one, the player's user and session ids under the key spelling each service reads.
// Serialized (as a form or as JSON), the request is its fields; Fields is the same set as a dictionary.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SF.Common.Dal.Model.UniformRequest
{
    public class UniformRequest
    {
        [JsonExtensionData]
        public IDictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        /// <summary>Sets the field; a later value for the same name replaces the earlier one.</summary>
        public UniformRequest WithField(string name, object value)
        {
            Fields[name] = value;
            return this;
        }

        public UniformRequest WithUserIdCamelCase(string userId) => WithField("userId", userId);

        public UniformRequest WithUserIdUnderscore(string userId) => WithField("user_id", userId);

        public UniformRequest WithSessionIdCamelCase(string sessionId) => WithField("sessionId", sessionId);

        public UniformRequest WithSessionIdUnderscore(string sessionId) => WithField("session_id", sessionId);

        public UniformRequest WithUserSnIdCamelCase(string userSnId) => WithField("userSnId", userSnId);
    }
}
