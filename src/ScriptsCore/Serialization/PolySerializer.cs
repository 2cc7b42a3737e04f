/*
 * Wraps Newtonsoft.Json with one shared settings object, so every call writes and reads
 * polymorphic JSON with the same options.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Assets.ScriptsCore.Serialization
{
    /// <summary>
    /// Serializes objects to and from JSON with Newtonsoft.Json, embedding type names and preserving object references.
    /// </summary>
    public class PolySerializer : IDisposable
    {
        /// <summary>
        /// TypeNameHandling.All writes a $type name for each object so derived types round-trip
        /// through base-typed members, and PreserveReferencesHandling writes $id and $ref so shared
        /// or cyclic references come back as one instance.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings()
        {
            TypeNameHandling = TypeNameHandling.All,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
        };

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, Formatting.None, SerializerSettings);
        }

        public T Deserialize<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content, PolySerializer.SerializerSettings);
        }

        public List<T> DeserializeList<T>(string content) 
        {
            return JsonConvert.DeserializeObject<List<T>>(content, PolySerializer.SerializerSettings);
        }

        /// <summary>
        /// Holds no resources, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
