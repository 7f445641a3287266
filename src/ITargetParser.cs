/*
 * Public entry point that turns component JSON text into a Component.
 */
namespace TargetParser;

public interface ITargetParser
{
	Component ParseComponent(string componentAsString);
}
