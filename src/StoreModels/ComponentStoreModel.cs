/*
 * JSON shapes for the top-level document: a wrapper object whose single component property holds
 * the component. Id, names, editor, io_config and connectors are required, so omitting any of them
 * fails deserialisation; groups and internal_types may be absent and then stay null.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace TargetParser.StoreModels;

internal sealed class ComponentStoreModel
{
	public required string Id { get; init; }
	public required string Name { get; init; }
	[JsonPropertyName("display_name")]
	public required string DisplayName { get; init; }
	public required string Editor { get; init; }
	public ImmutableArray<string>? Groups { get; init; }
	[JsonPropertyName("internal_types")]
	public IImmutableList<InternalTypeStoreModel> InternalTypes { get; init; }
	[JsonPropertyName("io_config")]
	public required IImmutableList<InputOutputConfigurationStoreModel> InputOutputConfigurations { get; init; }
	public required IImmutableList<ConnectorStoreModel> Connectors { get; init; }
}

internal sealed class ComponentWrapper
{
	[JsonPropertyName("component")]
	public required ComponentStoreModel Component { get; init; }
}
