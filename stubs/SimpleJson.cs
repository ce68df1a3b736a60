// Stand-in for the SimpleJson plug-in, not the plug-in: hands JSON on to System.Text.Json, public
// fields included.
using System.Text.Json;

namespace SimpleJson
{
    public static class Json
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };
        public static string Serialize(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), _options);
        public static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, _options);
    }
}
