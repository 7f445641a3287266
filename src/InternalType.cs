/*
 * Immutable custom type definition with a base type, optional limits and default as text, and an
 * optional enum list that is null when the source has none.
 */
using System.Collections.Immutable;

namespace TargetParser;

public sealed class InternalType
{
	public string TypeName { get; }
	public string Type { get; }
	public string DefaultValue { get; }
	public string Min { get; }
	public string Max { get; }
	public ImmutableArray<Enum>? Enums { get; }

	public InternalType(
		string typeName,
		string type,
		string min = null,
		string max = null,
		string defaultValue = null,
		ImmutableArray<Enum>? enums = null
	)
	{
		this.TypeName = typeName;
		this.Type = type;
		this.Min = min;
		this.Max = max;
		this.DefaultValue = defaultValue;
		this.Enums = enums;
	}
}
