// Stand-in for the JsonFx.Json namespace (JsonFx): nothing of it is used; this type only lets Utl's `using JsonFx.Json;` compile.
namespace JsonFx.Json {
	internal class JsonReader {
	}
}
