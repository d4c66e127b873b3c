using UnityEngine;

namespace Opsive.ThirdPersonController
{
public interface IFlashlightUseable
{
    /// <summary>
    /// Returns the name of the input that toggles the flashlight.
    /// </summary>
    string GetToggleFlashlightInputName();

    /// <summary>
    /// Toggles the flashlight state.
    /// </summary>
    void ToggleFlashlight();

    /// <summary>
    /// Activates the flashlight on aim.
    /// </summary>
    /// <param name="activate">Is the aim being activated?.</param>
	void ActivateFlashlightOnAim(bool activate);
}
}
