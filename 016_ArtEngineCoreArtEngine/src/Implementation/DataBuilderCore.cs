/*
 * Dictionary-backed data builder: Save overwrites a key and Delete removes one in a private map.
 * Updated is a Message that wraps that same map, so it reflects every later change.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class DataBuilderCore : IDataBuilder
    {
        public Message Updated { get; }

        readonly Dictionary<string, object> _updated = new Dictionary<string, object>();

        public DataBuilderCore()
        {
            // The Message constructor adds IsEmpty=false to the shared map, so that key is present
            // from the start and Delete can remove it.
            Updated = new Message(_updated);
        }

        public void Save(string key, object value)
        {
            _updated[key] = value;
        }

        public bool Delete(string key)
        {
            return _updated.Remove(key);
        }

        public void UpdateBonusResponse(object response)
        {
            throw new NotImplementedException();
        }

        public void MinigameClickResponse(object response)
        {
            throw new NotImplementedException();
        }
    }
}
