/// <summary>
/// Callbacks from an avatar view on its death and on changes to buffs, elemental damage, freeze and
/// slow.
/// </summary>
public interface AvatarViewListener
{
    void OnAvatarViewDeath();
    void OnAvatarViewBuffDebuffChange(AttributeModifiers modifiers);
    void OnAvatarViewElementalDamageStateChange(bool active, DamageElementType type);
    void OnAvatarViewFreezeStateChange(bool active);
    void OnAvatarViewSlowStateChange(bool active);
}
