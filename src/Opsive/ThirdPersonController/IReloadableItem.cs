namespace Opsive.ThirdPersonController
{
public interface IReloadableItem
{
    /// <summary>
    /// Returns the name of the reload input.
    /// </summary>
    /// <returns>The name of the reload input. Can be null.</returns>
    string GetReloadInputName();
    bool TryStartReload();
    bool IsReloading();
    void TryStopReload();
}
}
