/// <summary>
/// A source of fortress popups, ranked by priority and asked whether it can show one now.
/// </summary>
public interface FortressPopupProvider
{
    bool IgnorePriority();
    int GetPriority();
    bool CanShowPopup();
    void ShowPopup();
    void ResetCriteria();
}
