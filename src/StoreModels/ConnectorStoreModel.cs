/*
 * JSON shape of a connector entry, in which only type is required. allow_empty accepts any JSON
 * value, such as true or "yes", and calculation_strategy stays null when absent, which the
 * translator passes through.
 */
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace TargetParser.StoreModels;

internal sealed class ConnectorStoreModel
{
	public required string Type { get; init; }
	[JsonPropertyName("visu_id")]
	public string VisualId { get; init; }
	[JsonPropertyName("display_name")]
	public string DisplayName { get; init; }
	[JsonPropertyName("connected_by_default_component_id")]
	public string ConnectedByDefaultComponentId { get; init; }
	[JsonPropertyName("connections_group")]
	public string ConnectionsGroup { get; init; }
	[JsonPropertyName("allow_empty")]
	public JsonValue? AllowEmpty { get; init; }
	[JsonPropertyName("calculation_strategy")]
	public CalculationStrategyStoreModel CalculationStrategy { get; init; }
}
