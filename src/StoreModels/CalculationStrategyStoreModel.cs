/*
 * JSON shape of a calculation strategy: type is required, while max_count may be a number or a
 * string.
 */
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace TargetParser.StoreModels;

internal sealed class CalculationStrategyStoreModel
{
	public required string Type { get; init; }
	[JsonPropertyName("max_count")]
	public JsonValue? MaxCount { get; init; }
	[JsonPropertyName("io_strategy")]
	public string InputOutputStrategy { get; init; }
}
