/// <summary>
/// Master-list record that holds one raw string Value beside the inherited entry data.
/// </summary>
public class ConstantEntry : MasterListEntry
{
	public string Value;
}
