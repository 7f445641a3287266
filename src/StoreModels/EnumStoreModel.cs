/*
 * JSON shape of one enum entry, in which name and value are required.
 */
namespace TargetParser.StoreModels;

internal sealed class EnumStoreModel
{
	public required string Name { get; init; }
	public required string Value { get; init; }
	public string Description { get; init; }
}
