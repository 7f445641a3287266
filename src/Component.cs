/*
 * Immutable root of a parsed component: identity and editor strings, its input/output
 * configurations with their channels, and its connectors. Groups and InternalTypes are nullable
 * arrays that stay null when the source omits them, while configurations and connectors are plain
 * arrays because the source requires them.
 */
using System.Collections.Immutable;

namespace TargetParser;

public sealed class Component
{
	public string Id { get; }
	public string Name { get; }
	public string DisplayName { get; }
	public string Editor { get; }
	public ImmutableArray<string>? Groups { get; }
	public ImmutableArray<InternalType>? InternalTypes { get; }
	public ImmutableArray<InputOutputConfiguration> InputOutputConfigs { get; }
	public ImmutableArray<Connector> Connectors { get; }

	public Component(
		string id,
		string name,
		string displayName,
		string editor,
		ImmutableArray<InputOutputConfiguration> inputOutputConfigs,
		ImmutableArray<Connector> connectors,
		ImmutableArray<string>? groups = null,
		ImmutableArray<InternalType>? internalTypes = null
	)
	{
		this.Id = id;
		this.Name = name;
		this.DisplayName = displayName;
		this.Editor = editor;
		this.Groups = groups;
		this.InternalTypes = internalTypes;
		this.InputOutputConfigs = inputOutputConfigs;
		this.Connectors = connectors;
	}
}
