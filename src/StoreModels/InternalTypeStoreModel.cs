/*
 * JSON shape of an internal type: type name and type are required, while the default, limits and
 * enums may be missing.
 */
using System.Collections.Immutable;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace TargetParser.StoreModels;

internal sealed class InternalTypeStoreModel
{
	public required string TypeName { get; init; }
	public required string Type { get; init; }
	[JsonPropertyName("default_value")]
	public JsonValue? DefaultValue { get; init; }
	public JsonValue? Min { get; init; }
	public JsonValue? Max { get; init; }
	public ImmutableArray<EnumStoreModel>? Enums { get; init; }
}
