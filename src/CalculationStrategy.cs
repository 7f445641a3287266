/*
 * Holds a connector's calculation strategy as text: a required type plus an optional maximum count
 * and input/output strategy, each null when absent.
 */
namespace TargetParser;

public sealed class CalculationStrategy
{
	public string Type { get; }
	public string MaxCount { get; }
	public string InputOutputStrategy { get; }

	public CalculationStrategy(
		string type,
		string maxCount = null,
		string inputOutputStrategy = null
	)
	{
		this.Type = type;
		this.MaxCount = maxCount;
		this.InputOutputStrategy = inputOutputStrategy;
	}
}
