/*
 * Deserialises component JSON into store models and translates them into the public Component
 * tree. Parsing ignores property name case, skips comments and accepts trailing commas.
 */
using System.Collections.Immutable;
using System.Text.Json;
using TargetParser.StoreModels;

namespace TargetParser;

public sealed class Parser : ITargetParser
{
	private readonly JsonSerializerOptions _jsonSerializerOptions =
		new()
		{
			PropertyNameCaseInsensitive = true,
			ReadCommentHandling = JsonCommentHandling.Skip,
			AllowTrailingCommas = true,
		};
	/// <summary>
	/// Holds no state and is shared by every call; each parse wraps it in a new translator.
	/// </summary>
	private readonly IDefaultValueProvider _defaultValueProvider = new DefaultValueProvider();

	public Component ParseComponent(string componentAsString)
	{
		// The component is wrapped inside a "component" property
		var wrapper = JsonSerializer.Deserialize<ComponentWrapper>(componentAsString, _jsonSerializerOptions)
			?? throw new InvalidOperationException();

		// Translate store model
		return new Translator(_defaultValueProvider).From(wrapper.Component);
	}
}
