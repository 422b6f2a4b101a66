// Stand-in for the Boomlagoon.JSON plug-in: the calls MissionLoader makes, handing the parsing on to
// System.Text.Json. Written from the game's calls, not from the plug-in.
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONValue
	{
		internal JsonElement element;
		internal JSONValue(JsonElement element) { this.element = element; }
		public JSONObject Obj { get { return new JSONObject(element); } }
	}

	public class JSONArray
	{
		JsonElement element;
		internal JSONArray(JsonElement element) { this.element = element; }
		public int Length { get { return element.GetArrayLength(); } }
		public JSONValue this[int index] { get { return new JSONValue(element[index]); } }
	}

	public class JSONObject
	{
		JsonElement element;
		internal JSONObject(JsonElement element) { this.element = element; }

		public static JSONObject Parse(string text)
		{
			using (JsonDocument d = JsonDocument.Parse(text)) return new JSONObject(d.RootElement.Clone());
		}
		public JSONArray GetArray(string key) { return new JSONArray(element.GetProperty(key)); }
		public double GetNumber(string key) { return element.GetProperty(key).GetDouble(); }
		public string GetString(string key) { return element.GetProperty(key).GetString(); }
	}
}
