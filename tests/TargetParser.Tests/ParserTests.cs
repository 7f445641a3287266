/*
 * Checks that the parser turns component JSON into the model. Comments and trailing commas are
 * accepted, property names match in any case, and numbers and booleans come back as strings. The
 * tests also cover four other behaviours: absent optional arrays stay null while empty ones stay
 * empty, channel and subchannel default values are filled in from a fixed order of sources, and
 * unusable input throws. Most inputs are built by string concatenation around a shared header, so
 * only the part under test varies.
 */
using System.Text.Json;

namespace TargetParser.Tests;

public class ParserTests
{
	private static readonly ITargetParser Parser = new Parser();
	/// <summary>
	/// The trailing comma lets callers append the remaining component properties directly after the
	/// header.
	/// </summary>
	private const string Header = "\"id\":\"c\",\"name\":\"n\",\"display_name\":\"d\",\"editor\":\"e\",";

	/// <summary>
	/// Wraps one io_config entry in a minimal component with empty connectors. For example,
	/// "{\"id\":1}" becomes {"component":{header,"connectors":[],"io_config":[{"id":1}]}}.
	/// </summary>
	private static Component ParseConfiguration(string configuration)
	{
		return Parser.ParseComponent(
			"{\"component\":{" + Header + "\"connectors\":[],\"io_config\":[" + configuration + "]}}"
		);
	}

	[Fact]
	public void ParsesComponentIntoModel()
	{
		var component = Parser.ParseComponent(
			"""
			{
				// comments, trailing commas and any case of property names are accepted
				"Component": {
					"ID": "c1", "Name": "Module", "DISPLAY_NAME": "My module", "editor": "ed",
					"groups": ["a", "b",],
					"internal_types": [{ "TypeName": "Speed", "type": "INT", "min": 0, "max": 2.5, "default_value": 1,
						"enums": [{ "name": "Stop", "value": "0", "description": "halt" }] }],
					"io_config": [{ "id": 3, "name": "Inputs", "min": 1, "channel_data": [
						{ "name": "Status", "id": 7, "type": "WORD", "type_size": 16, "bitmask": { "0": "Ready" },
							"subchannels": [{ "name": "Ready", "id": "0", "type": "BOOL", "type_size": 1, "default_value": true }] },
					] }],
					"connectors": [
						{ "type": "bus", "visu_id": "v", "allow_empty": true,
							"calculation_strategy": { "type": "sum", "max_count": 4, "io_strategy": "append" } },
						{ "type": "power", "allow_empty": "false", "calculation_strategy": { "type": "max", "max_count": "8" } },
					],
				},
			}
			"""
		);

		Assert.Equal(("c1", "Module", "My module", "ed"), (component.Id, component.Name, component.DisplayName, component.Editor));
		// Groups is nullable, so .Value unwraps it. An absent groups array gives null instead, as
		// the next test shows.
		Assert.Equal(["a", "b"], component.Groups.Value.ToArray());
		var internalType = Assert.Single(component.InternalTypes.Value);
		// The JSON numbers 0, 2.5 and 1 are read as the text "0", "2.5" and "1".
		Assert.Equal(("Speed", "INT", "0", "2.5", "1"), (internalType.TypeName, internalType.Type, internalType.Min, internalType.Max, internalType.DefaultValue));
		var enumValue = Assert.Single(internalType.Enums.Value);
		Assert.Equal(("Stop", "0", "halt"), (enumValue.Name, enumValue.Value, enumValue.Description));
		var configuration = Assert.Single(component.InputOutputConfigs);
		Assert.Equal(("3", "Inputs", "1"), (configuration.Id, configuration.Name, configuration.Min));
		var channel = Assert.Single(configuration.Channels);
		Assert.Equal(("Status", "7", "WORD", "16"), (channel.Name, channel.Id, channel.Type, channel.TypeSize));
		// The bitmask object is read as a dictionary keyed by its JSON property names.
		Assert.Equal("Ready", channel.BitMask["0"]);
		var subChannel = Assert.Single(channel.SubChannels.Value);
		Assert.Equal(("Ready", "0", "1", "true"), (subChannel.Name, subChannel.Id, subChannel.TypeSize, subChannel.DefaultValue));
		// A subchannel with no subchannels array of its own gets null, not an empty list.
		Assert.Null(subChannel.SubChannels);
		Assert.Equal(2, component.Connectors.Length);
		var (bus, power) = (component.Connectors[0], component.Connectors[1]);
		Assert.Equal(("bus", "v", "true"), (bus.Type, bus.VisualId, bus.AllowEmpty));
		Assert.Equal(("sum", "4", "append"), (bus.CalculationStrategy.Type, bus.CalculationStrategy.MaxCount, bus.CalculationStrategy.InputOutputStrategy));
		// allow_empty written as the string "false" and max_count as "8" give the same strings as
		// their boolean and number forms.
		Assert.Equal(("false", "max", "8"), (power.AllowEmpty, power.CalculationStrategy.Type, power.CalculationStrategy.MaxCount));
	}

	[Fact]
	public void AbsentOptionalPartsStayNullWhilePresentEmptyArraysStayEmpty()
	{
		var absent = Parser.ParseComponent(
			"{\"component\":{" + Header + "\"connectors\":[{\"type\":\"bus\"}],\"io_config\":[{\"id\":\"x\",\"channel_data\":[{\"name\":\"a\",\"id\":0,\"type_size\":1}]}]}}"
		);
		var empty = Parser.ParseComponent(
			"{\"component\":{" + Header + "\"groups\":[],\"internal_types\":[],\"connectors\":[],\"io_config\":[{\"id\":\"x\",\"channel_data\":[{\"name\":\"a\",\"id\":0,\"type_size\":1,\"subchannels\":[]}]}]}}"
		);

		Assert.Null(absent.Groups);
		Assert.Null(absent.InternalTypes);
		Assert.Null(absent.InputOutputConfigs[0].Channels[0].SubChannels);
		// A connector without calculation_strategy gets a null strategy.
		Assert.Null(absent.Connectors[0].CalculationStrategy);
		Assert.Empty(empty.Groups.Value);
		Assert.Empty(empty.InternalTypes.Value);
		Assert.Empty(empty.InputOutputConfigs[0].Channels[0].SubChannels.Value);
		// Connectors is not unwrapped with .Value, and the present empty array stays empty.
		Assert.Empty(empty.Connectors);
	}

	/// <summary>
	/// An own value of 1 beats the configuration's 5. With no own value, the configuration's 5 is
	/// used. With neither, the type supplies one: "0.0" for "real" and "FALSE" for "Bool". The row
	/// with " " and "" shows that blank values count as absent. An unknown or missing type leaves
	/// null.
	/// </summary>
	[Theory]
	[InlineData("\"default_value\":1,", "5", "INT", "1")]
	[InlineData("", "5", "INT", "5")]
	[InlineData("", null, "real", "0.0")]
	[InlineData("\"default_value\":\" \",", "\"\"", "Bool", "FALSE")]
	[InlineData("", null, "UNKNOWN", null)]
	[InlineData("", null, null, null)]
	public void FillsInChannelDefaultValue(string ownDefault, string? configurationDefault, string? type, string? expected)
	{
		// A null row value omits the property entirely instead of writing JSON null.
		string configurationValue = configurationDefault is null ? "" : "\"default_value\":" + configurationDefault + ",";
		string typeValue = type is null ? "" : "\"type\":\"" + type + "\",";
		var component = ParseConfiguration(
			"{\"id\":1," + configurationValue + "\"channel_data\":[{" + ownDefault + typeValue + "\"name\":\"a\",\"id\":0,\"type_size\":1}]}"
		);

		Assert.Equal(expected, component.InputOutputConfigs[0].Channels[0].DefaultValue);
	}

	[Fact]
	public void FillsInSubChannelDefaultValueFromItsDirectParentsRawValue()
	{
		// Subchannels prefer their direct parent's own raw default_value over the configuration's.
		var channels = ParseConfiguration(
			"""
			{ "id": 1, "default_value": 5, "channel_data": [
				{ "name": "own", "id": 0, "type_size": 1, "default_value": 7, "subchannels": [
					{ "name": "ownWins", "id": 0, "type_size": 1, "default_value": 9 },
					{ "name": "parentBeforeConfiguration", "id": 1, "type_size": 1, "default_value": " ", "subchannels": [
						{ "name": "directParent", "id": 0, "type_size": 1 } ] },
					{ "name": "nestedOwn", "id": 2, "type_size": 1, "default_value": 3, "subchannels": [
						{ "name": "directParent", "id": 0, "type_size": 1 } ] } ] },
				{ "name": "none", "id": 1, "type_size": 1, "subchannels": [
					{ "name": "configuration", "id": 0, "type_size": 1, "type": "BOOL" } ] } ] }
			"""
		).InputOutputConfigs[0].Channels;
		var tableParent = ParseConfiguration(
			"{\"id\":1,\"channel_data\":[{\"name\":\"p\",\"id\":0,\"type_size\":1,\"type\":\"INT\",\"subchannels\":[{\"name\":\"s\",\"id\":0,\"type_size\":1,\"type\":\"bool\"}]}]}"
		).InputOutputConfigs[0].Channels[0];

		var subChannels = channels[0].SubChannels.Value;
		Assert.Equal("9", subChannels[0].DefaultValue);
		// Its own " " is blank, so it takes its parent's raw 7.
		Assert.Equal("7", subChannels[1].DefaultValue);
		// The direct parent's raw value is blank, so the configuration's 5 is used, not the
		// grandparent's 7.
		Assert.Equal("5", subChannels[1].SubChannels.Value[0].DefaultValue);
		// The nested parent's raw 3 is handed down one level.
		Assert.Equal("3", subChannels[2].SubChannels.Value[0].DefaultValue);
		// The configuration's 5 beats the BOOL type default.
		Assert.Equal("5", channels[1].SubChannels.Value[0].DefaultValue);
		// The parent's "0" comes from its INT type, not from raw JSON.
		Assert.Equal("0", tableParent.DefaultValue);
		// That type-derived "0" is not handed down, so the child falls back to its own type and
		// gets "FALSE".
		Assert.Equal("FALSE", tableParent.SubChannels.Value[0].DefaultValue);
	}

	[Fact]
	public void RefusesUnusableInput()
	{
		// The JSON literal null throws InvalidOperationException. A missing component root, or a
		// channel without type_size, throws JsonException.
		Assert.Throws<InvalidOperationException>(() => Parser.ParseComponent("null"));
		Assert.Throws<JsonException>(() => Parser.ParseComponent("{\"other\":{}}"));
		Assert.Throws<JsonException>(() => ParseConfiguration("{\"id\":1,\"channel_data\":[{\"name\":\"a\",\"id\":0}]}"));
	}
}
