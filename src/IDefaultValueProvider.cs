/*
 * Contract the translator uses to resolve channel and sub-channel defaults from own, parent and
 * configuration values.
 */
namespace TargetParser;

internal interface IDefaultValueProvider
{
	string TryGetDefaultChannelValueBy(string channelDefaultValue, string channelTypeName, string configurationDefaultValue);
	string TryGetDefaultSubChannelValueBy(string subChannelDefaultValue, string subChannelTypeName, string channelDefaultValue, string configurationDefaultValue);
}
