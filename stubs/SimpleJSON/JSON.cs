// Stand-in for SimpleJSON (namespace SimpleJSON): JSON.Parse and the node's ["key"] lookup with (int) and (string) casts.
// The parsing is handed to System.Text.Json. A missing key gives a node whose int is 0 and whose string is null.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(doc.RootElement.Clone());
			}
		}
	}

	public class JSONNode
	{
		readonly JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement value;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out value))
				{
					return new JSONNode(value);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public static explicit operator string(JSONNode d)
		{
			switch (d.element.ValueKind)
			{
			case JsonValueKind.Undefined:
			case JsonValueKind.Null:
				return null;
			case JsonValueKind.String:
				return d.element.GetString();
			default:
				return d.element.GetRawText();
			}
		}

		public static explicit operator int(JSONNode d)
		{
			int result;
			switch (d.element.ValueKind)
			{
			case JsonValueKind.Number:
				if (d.element.TryGetInt32(out result))
				{
					return result;
				}
				return (int)d.element.GetDouble();
			case JsonValueKind.String:
				int.TryParse(d.element.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
				return result;
			default:
				return 0;
			}
		}
	}
}
