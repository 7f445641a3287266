/*
 * Immutable input/output configuration holding its channels plus descriptive and limit fields as
 * text. Min, Max and DefaultValue keep the text of the JSON values, so a numeric 10 becomes "10".
 */
using System.Collections.Immutable;

namespace TargetParser;

public sealed class InputOutputConfiguration
{
	public ImmutableArray<Channel> Channels { get; }
	public string Id { get; }
	public string Name { get; }
	public string DisplayName { get; }
	public string Description { get; }
	public string Type { get; }
	public string Mode { get; }
	public string DefaultMode { get; }
	public string Visible { get; }
	public string Editable { get; }
	public string Min { get; }
	public string Max { get; }
	/// <summary>
	/// Kept as given; the translator also hands it to each channel as a fallback, so a channel's
	/// resolved default may equal this value.
	/// </summary>
	public string DefaultValue { get; }

	public InputOutputConfiguration(
		ImmutableArray<Channel> channels,
		string id,
		string name = null,
		string displayName = null,
		string description = null,
		string type = null,
		string mode = null,
		string defaultMode = null,
		string visible = null,
		string editable = null,
		string min = null,
		string max = null,
		string defaultValue = null
	)
	{
		this.Channels = channels;
		this.Id = id;
		this.Name = name;
		this.DisplayName = displayName;
		this.Description = description;
		this.Type = type;
		this.Mode = mode;
		this.DefaultMode = defaultMode;
		this.Visible = visible;
		this.Editable = editable;
		this.Min = min;
		this.Max = max;
		this.DefaultValue = defaultValue;
	}
}
