/*
 * JSON shape of an io_config entry, whose channels arrive under channel_data and, like id, are
 * required. Id, min, max and default_value are JsonValue, so numeric and string forms both work;
 * default_value also serves as the fallback for every channel inside.
 */
using System.Collections.Immutable;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace TargetParser.StoreModels;

internal sealed class InputOutputConfigurationStoreModel
{
	[JsonPropertyName("channel_data")]
	public required ImmutableArray<ChannelStoreModel> Channels { get; init; }
	public required JsonValue Id { get; init; }
	public string Name { get; init; }
	[JsonPropertyName("display_name")]
	public string DisplayName { get; init; }
	public string Description { get; init; }
	public string Type { get; init; }
	public string Mode { get; init; }
	[JsonPropertyName("default_mode")]
	public string DefaultMode { get; init; }
	public string Visible { get; init; }
	public string Editable { get; init; }
	public JsonValue Min { get; init; }
	public JsonValue Max { get; init; }
	[JsonPropertyName("default_value")]
	public JsonValue? DefaultValue { get; init; }
}
