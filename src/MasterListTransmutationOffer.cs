/// <summary>
/// Holds VaultEntry items, the same entry type as MasterListVaults, but is a separate list type.
/// </summary>
public class MasterListTransmutationOffer : MasterList<MasterListTransmutationOffer, VaultEntry>
{
}
