// Stand-in for the Facebook SDK's namespaces: the framework imports Facebook and Facebook.MiniJSON and uses nothing from them,
// so the SDK is not signed in to here (see BaseGame/BaseFacebook.cs). MiniJSON reads and writes JSON on System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return json == null ? null : Convert(JsonDocument.Parse(json).RootElement); }
		public static string Serialize(object obj) { return JsonSerializer.Serialize(obj); }
		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
