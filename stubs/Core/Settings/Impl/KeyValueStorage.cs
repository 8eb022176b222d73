// Stand-in for the framework's key-value storage (Core.Settings.Impl.KeyValueStorage): each value is a JSON file of its
// directory, named after its key.
using System.IO;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Core.Storage;
using Newtonsoft.Json;

namespace Core.Settings.Impl
{
    public class KeyValueStorage : IKeyValueStorage
    {
        private readonly IDirectory _directory;

        public KeyValueStorage(IDirectory directory)
        {
            _directory = directory;
        }

        public T Get<T>(string key)
        {
            var file = _directory.File(key);
            if (!file.Exists)
                return default(T);
            using (var reader = new StreamReader(file.Open(XFileMode.Read)))
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }

        public void Set<T>(string key, T value)
        {
            _directory.Create();
            using (var writer = new StreamWriter(_directory.File(key).Open(XFileMode.Write)))
                writer.Write(JsonConvert.SerializeObject(value));
        }
    }

    public class KeyValueStorageModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<KeyValueStorage>().As<IKeyValueStorage>();
        }
    }
}
