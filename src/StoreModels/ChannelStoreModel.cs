/*
 * JSON shape of a channel entry, with snake_case names mapped through attributes and the remaining
 * names matched case-insensitively by the parser options. Name, id and type_size are required, so
 * omitting any of them fails deserialisation. Fields typed JsonValue accept numbers or strings and
 * are turned into text later.
 */
using System.Collections.Immutable;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace TargetParser.StoreModels;

internal sealed class ChannelStoreModel
{
	public required string Name { get; init; }
	public required JsonValue Id { get; init; }
	[JsonPropertyName("type_size")]
	public required JsonValue TypeSize { get; init; }
	public string Type { get; init; }
	public string Mode { get; init; }
	[JsonPropertyName("default_value")]
	public JsonValue? DefaultValue { get; init; }
	[JsonPropertyName("min")]
	public JsonValue? MinValue { get; init; }
	[JsonPropertyName("max")]
	public JsonValue? MaxValue { get; init; }
	[JsonPropertyName("display_name")]
	public string DisplayName { get; init; }
	[JsonPropertyName("description")]
	public string Description { get; init; }
	[JsonPropertyName("default_mode")]
	public string DefaultMode { get; init; }
	public string Visible { get; init; }
	public string Editable { get; init; }
	[JsonPropertyName("def_var_name")]
	public string DefaultVariableName { get; init; }
	[JsonPropertyName("fix_var_name")]
	public string FixVariableName { get; init; }
	public IReadOnlyDictionary<string, string> BitMask { get; init; }
	/// <summary>
	/// Uses the same shape recursively, so sub-channels may carry sub-channels of their own to any
	/// depth.
	/// </summary>
	public ImmutableArray<ChannelStoreModel>? SubChannels { get; init; }
}
