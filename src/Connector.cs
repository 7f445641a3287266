/*
 * Immutable connector description copied from the parsed connector entry. Every field except Type
 * may be null. AllowEmpty holds the text of whatever JSON value was given, so true becomes "true",
 * and CalculationStrategy is null when the entry had none.
 */
namespace TargetParser;

public sealed class Connector
{
	public string Type { get; }
	public string VisualId { get; }
	public string DisplayName { get; }
	public string ConnectedByDefaultComponentId { get; }
	public string ConnectionsGroup { get; }
	public string AllowEmpty { get; }
	public CalculationStrategy CalculationStrategy { get; }

	public Connector(
		string type,
		string visualId = null,
		string displayName = null,
		string connectedByDefaultComponentId = null,
		string connectionsGroup = null,
		string allowEmpty = null,
		CalculationStrategy calculationStrategy = null
	)
	{
		this.Type = type;
		this.VisualId = visualId;
		this.DisplayName = displayName;
		this.ConnectedByDefaultComponentId = connectedByDefaultComponentId;
		this.ConnectionsGroup = connectionsGroup;
		this.AllowEmpty = allowEmpty;
		this.CalculationStrategy = calculationStrategy;
	}
}
