/// <summary>
/// Receiver that takes a UnitDefinition and applies it.
/// </summary>
internal interface IDefinitionReceiver
{
	void ApplyDefinition(UnitDefinition definition);
}
