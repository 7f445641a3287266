/*
 * Immutable description of one channel, built by the translator from a parsed channel entry. Every
 * scalar is kept as text, so JSON numbers and JSON strings end up alike. Channels nest:
 * SubChannels holds further Channel instances, forming a tree of any depth.
 */
using System.Collections.Immutable;

namespace TargetParser;

public sealed class Channel
{
	public string Name { get; }
	public string Id { get; }
	public string Type { get; }
	public string Mode { get; }
	/// <summary>
	/// When the translator builds the channel, this value is already resolved by the default value
	/// provider, so it may come from a parent, the configuration or the type table rather than from
	/// the channel's own entry.
	/// </summary>
	public string DefaultValue { get; }
	public string MinValue { get; }
	public string MaxValue { get; }
	public string DisplayName { get; }
	public string Description { get; }
	public string TypeSize { get; }
	public string DefaultMode { get; }
	public string Visible { get; }
	public string Editable { get; }
	public string DefaultVariableName { get; }
	public string FixVariableName { get; }
	public IReadOnlyDictionary<string, string> BitMask { get; }
	public ImmutableArray<Channel>? SubChannels { get; }

	public Channel(
		string name,
		string id,
		string typeSize,
		string defaultValue,
		string mode = null,
		string type = null,
		string minValue = null,
		string maxValue = null,
		string displayName = null,
		string description = null,
		string defaultMode = null,
		string visible = null,
		string editable = null,
		string defaultVariableName = null,
		string fixVariableName = null,
		IReadOnlyDictionary<string, string> bitMask = null,
		ImmutableArray<Channel>? subChannels = null
	)
	{
		this.Name = name;
		this.Type = type;
		this.Id = id;
		this.TypeSize = typeSize;
		this.Mode = mode;
		this.DefaultValue = defaultValue;
		this.MinValue = minValue;
		this.MaxValue = maxValue;
		this.DisplayName = displayName;
		this.Description = description;
		this.DefaultMode = defaultMode;
		this.Visible = visible;
		this.Editable = editable;
		this.DefaultVariableName = defaultVariableName;
		this.FixVariableName = fixVariableName;
		this.BitMask = bitMask;
		this.SubChannels = subChannels;
	}
}
