// Stand-in for the API library's object dumper (ApiCommunication.Utils.ObjectDumper): an object's data as readable text
// (indented JSON), for logs and error messages.
using Newtonsoft.Json;

namespace ApiCommunication.Utils
{
    public static class ObjectDumper
    {
        public static string Dump(object value)
        {
            if (value == null)
                return "null";
            try
            {
                return JsonConvert.SerializeObject(value, Formatting.Indented,
                    new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
            catch (JsonException)
            {
                return value.ToString();
            }
        }
    }
}
