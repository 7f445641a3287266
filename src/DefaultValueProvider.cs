/*
 * Resolves the default value for a channel or sub-channel by walking a fixed order of fallbacks
 * that ends with a per-type table. Both public methods funnel into one static resolver and differ
 * only in whether a parent channel value takes part.
 */
using System.Collections.Frozen;

namespace TargetParser;

internal sealed class DefaultValueProvider : IDefaultValueProvider
{
	/// <summary>
	/// Lookup ignores case, so a channel type of "real" or "Real" still finds "0.0"; a type with no
	/// entry falls through to null.
	/// </summary>
	private static readonly FrozenDictionary<string, string> DefaultValues = new Dictionary<string, string>()
	{
		{ "SINT", "0" },
		{ "USINT", "0" },
		{ "INT", "0" },
		{ "UINT", "0" },
		{ "DINT", "0" },
		{ "UDINT", "0" },
		{ "LINT", "0" },
		{ "ULINT", "0" },
		{ "REAL", "0.0" },
		{ "LREAL", "0.0" },
		{ "BOOL", "FALSE" },
		{ "BYTE", "0" },
		{ "BIT", "0" },
		{ "WORD", "0" },
		{ "DWORD", "0" },
		{ "LWORD", "0" },
		{ "CHAR", "''" },
		{ "WCHAR", "\"\"" },
		{ "TIME", "T#0ns" },
		{ "DATE_AND_TIME", "DT#0000-1-1-0:0:0" },
		{ "DT", "DT#0000-1-1-0:0:0" },
		{ "DATE", "D#0000-1-1" },
		{ "TIME_OF_DAY", "TOD#0:0:0" },
		{ "TOD", "TOD#0:0:0" },
		{ "STRING", "''" },
		{ "WSTRING", "\"\"" },
	}.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);

	public string TryGetDefaultChannelValueBy(string channelDefaultValue, string channelTypeName, string configurationDefaultValue)
	{
		return GetDefaultValueBy(channelDefaultValue, channelTypeName, configurationDefaultValue);
	}

	public string TryGetDefaultSubChannelValueBy(string subChannelDefaultValue, string subChannelTypeName, string channelDefaultValue, string configurationDefaultValue)
	{
		// The arguments are reordered so the parent value lands in the resolver's optional last
		// parameter.
		return GetDefaultValueBy(subChannelDefaultValue, subChannelTypeName, configurationDefaultValue, channelDefaultValue);
	}

	private static string GetDefaultValueBy(
		string channelDefaultValue,
		string channelTypeName,
		string configurationDefaultValue,
		string parentChannelDefaultValue = null
	)
	{
		// Order is own value, parent value, configuration value, type table, else null; blank or
		// whitespace-only strings count as missing, so an own value of " " with type BOOL and
		// nothing else yields FALSE.
		if (!string.IsNullOrWhiteSpace(channelDefaultValue))
		{
			return channelDefaultValue;
		}

		if (!string.IsNullOrWhiteSpace(parentChannelDefaultValue))
		{
			return parentChannelDefaultValue;
		}

		if (!string.IsNullOrWhiteSpace(configurationDefaultValue))
		{
			return configurationDefaultValue;
		}

		if (!string.IsNullOrWhiteSpace(channelTypeName) && DefaultValues.TryGetValue(channelTypeName, out string defaultValue))
		{
			return defaultValue;
		}

		return null;
	}
}
