/*
 * Immutable name, value and description triple listed under an internal type.
 */
namespace TargetParser;

public sealed class Enum
{
	public string Name { get; }
	public string Value { get; }
	public string Description { get; }

	public Enum(string name, string value, string description)
	{
		this.Name = name;
		this.Value = value;
		this.Description = description;
	}
}
