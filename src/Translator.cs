/*
 * Converts the deserialised store models into the public immutable types, walking from the
 * component down to configurations, channels, sub-channels, connectors, strategies, internal types
 * and enums. Overloads of From are chosen by store model type, so each Select(From) picks the
 * right one for its collection. JsonValue fields become text through ToString, which gives the
 * bare text for both numbers and strings. Only channel conversion needs the injected default value
 * provider, so the configuration and channel methods are instance methods and the rest are static.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using TargetParser.StoreModels;

namespace TargetParser;

internal sealed class Translator
{
	/// <summary>
	/// Supplied once and used for the default of every channel and sub-channel.
	/// </summary>
	private IDefaultValueProvider _defaultValueProvider;

	public Translator(IDefaultValueProvider defaultValueProvider)
	{
		_defaultValueProvider = defaultValueProvider;
	}

	internal Component From(ComponentStoreModel storeModel)
	{
		string id = storeModel.Id;
		string name = storeModel.Name;
		string displayName = storeModel.DisplayName;
		string editor = storeModel.Editor;
		// AsImmutableArray wraps the fresh array without copying it, which works because nothing
		// touches that array again.
		var inputOutputConfigs = ImmutableCollectionsMarshal.AsImmutableArray(storeModel.InputOutputConfigurations.Select(From).ToArray());
		var connectors = ImmutableCollectionsMarshal.AsImmutableArray(storeModel.Connectors.Select(From).ToArray());
		// Optional lists stay null when absent instead of becoming empty arrays.
		var groups = storeModel.Groups?.ToImmutableArray();
		var internalTypes = storeModel.InternalTypes?.Select(From).ToImmutableArray();

		return new Component(id, name, displayName, editor, inputOutputConfigs, connectors, groups, internalTypes);
	}

	private static InternalType From(InternalTypeStoreModel storeModel)
	{
		string typeName = storeModel.TypeName;
		string type = storeModel.Type;
		string min = storeModel.Min?.ToString();
		string max = storeModel.Max?.ToString();
		string defaultValue = storeModel.DefaultValue?.ToString();
		var enums = storeModel.Enums?.Select(From).ToImmutableArray();

		return new InternalType(typeName, type, min, max, defaultValue, enums);
	}

	private InputOutputConfiguration From(InputOutputConfigurationStoreModel storeModel)
	{
		// Each channel receives the configuration's default as text; for example, a configuration
		// default of 0 becomes "0" and is used by any channel that has no default of its own.
		var channels = ImmutableCollectionsMarshal.AsImmutableArray(
			storeModel
				.Channels
				.Select((channel) => this.FromChannel(channel, configDefaultValue: storeModel.DefaultValue?.ToString()))
				.ToArray()
		);
		string id = storeModel.Id.ToString();
		string name = storeModel.Name;
		string displayName = storeModel.DisplayName;
		string description = storeModel.Description;
		string type = storeModel.Type;
		string mode = storeModel.Mode;
		string defaultMode = storeModel.DefaultMode;
		string visible = storeModel.Visible;
		string editable = storeModel.Editable;
		string min = storeModel.Min?.ToString();
		string max = storeModel.Max?.ToString();
		string defaultValue = storeModel.DefaultValue?.ToString();

		return new InputOutputConfiguration(
			channels,
			id,
			name,
			displayName,
			description,
			type,
			mode,
			defaultMode,
			visible,
			editable,
			min,
			max,
			defaultValue
		);
	}

	private Channel FromChannel(ChannelStoreModel storeModel, string configDefaultValue)
	{
		string name = storeModel.Name;
		string id = storeModel.Id.ToString();
		string typeSize = storeModel.TypeSize.ToString();
		// Resolved through the provider in this order: own default, then configuration default,
		// then the table entry for the channel type.
		string defaultValue = this._defaultValueProvider.TryGetDefaultChannelValueBy(storeModel.DefaultValue?.ToString(), storeModel.Type, configDefaultValue);
		string mode = storeModel.Mode;
		string type = storeModel.Type;
		string minValue = storeModel.MinValue?.ToString();
		string maxValue = storeModel.MaxValue?.ToString();
		string displayName = storeModel.DisplayName;
		string description = storeModel.Description;
		string defaultMode = storeModel.DefaultMode;
		string visible = storeModel.Visible;
		string editable = storeModel.Editable;
		string defaultVariableName = storeModel.DefaultVariableName;
		string fixVariableName = storeModel.FixVariableName;
		var bitMask = storeModel.BitMask;
		// Children receive this channel's raw default, not the resolved one. A parent whose value
		// came only from the type table therefore passes null, and each child falls back to its
		// own type: a BOOL parent with no default, under a configuration with no default, gives an
		// INT child "0".
		var subChannels = storeModel
			.SubChannels
			?.Select(
				(subChannel) => this.FromSubChannel(
					subChannel,
					configDefaultValue: configDefaultValue,
					parentChannelDefaultValue: storeModel.DefaultValue?.ToString()
				)
			)
			.ToImmutableArray();

		return new Channel(
			name,
			id,
			typeSize,
			defaultValue,
			mode,
			type,
			minValue,
			maxValue,
			displayName,
			description,
			defaultMode,
			visible,
			editable,
			defaultVariableName,
			fixVariableName,
			bitMask,
			subChannels
		);
	}
	/// <summary>
	/// Same mapping as FromChannel, except that the default lookup also considers the immediate
	/// parent's raw default before the configuration default.
	/// </summary>
	private Channel FromSubChannel(ChannelStoreModel storeModel, string configDefaultValue, string parentChannelDefaultValue)
	{
		string name = storeModel.Name;
		string id = storeModel.Id.ToString();
		string typeSize = storeModel.TypeSize.ToString();
		string defaultValue = this._defaultValueProvider.TryGetDefaultSubChannelValueBy(storeModel.DefaultValue?.ToString(), storeModel.Type, parentChannelDefaultValue, configDefaultValue);
		string mode = storeModel.Mode;
		string type = storeModel.Type;
		string minValue = storeModel.MinValue?.ToString();
		string maxValue = storeModel.MaxValue?.ToString();
		string displayName = storeModel.DisplayName;
		string description = storeModel.Description;
		string defaultMode = storeModel.DefaultMode;
		string visible = storeModel.Visible;
		string editable = storeModel.Editable;
		string defaultVariableName = storeModel.DefaultVariableName;
		string fixVariableName = storeModel.FixVariableName;
		var bitMask = storeModel.BitMask;
		// Grandchildren inherit only this sub-channel's own default; if it has none, the
		// grandparent's value is skipped and they fall back to the configuration default or to
		// their own type.
		var subChannels = storeModel
			.SubChannels
			?.Select(
				(subChannel) => this.FromSubChannel(
					subChannel,
					configDefaultValue: configDefaultValue,
					parentChannelDefaultValue: storeModel.DefaultValue?.ToString()
				)
			)
			.ToImmutableArray();

		return new Channel(
			name,
			id,
			typeSize,
			defaultValue,
			mode,
			type,
			minValue,
			maxValue,
			displayName,
			description,
			defaultMode,
			visible,
			editable,
			defaultVariableName,
			fixVariableName,
			bitMask,
			subChannels
		);
	}

	private static Connector From(ConnectorStoreModel storeModel)
	{
		string type = storeModel.Type;
		string visualId = storeModel.VisualId;
		string displayName = storeModel.DisplayName;
		string connectedByDefaultComponentId = storeModel.ConnectedByDefaultComponentId;
		string connectionsGroup = storeModel.ConnectionsGroup;
		string allowEmpty = storeModel.AllowEmpty?.ToString();
		var calculationStrategy = From(storeModel.CalculationStrategy);

		return new Connector(type, visualId, displayName, connectedByDefaultComponentId, connectionsGroup, allowEmpty, calculationStrategy);
	}

	private static CalculationStrategy From(CalculationStrategyStoreModel storeModel)
	{
		// The strategy is optional in the JSON, so a null input yields a null strategy instead of
		// an exception.
		if (storeModel is null) return null;

		string type = storeModel.Type;
		// max_count may be a number or a string, and both become text, so 5 gives "5".
		string maxCount = storeModel.MaxCount?.ToString();
		string inputOutputStrategy = storeModel.InputOutputStrategy;

		return new CalculationStrategy(type, maxCount, inputOutputStrategy);
	}

	private static Enum From(EnumStoreModel storeModel)
	{
		string name = storeModel.Name;
		string value = storeModel.Value;
		string description = storeModel.Description;

		return new Enum(name, value, description);
	}
}
