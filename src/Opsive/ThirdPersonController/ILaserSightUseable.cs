using UnityEngine;

namespace Opsive.ThirdPersonController
{
public interface ILaserSightUseable
{
    /// <summary>
    /// Returns the name of the input that toggles the laser sight.
    /// </summary>
    string GetToggleLaserSightInputName();

    /// <summary>
    /// Toggles the laser sight state.
    /// </summary>
    void ToggleLaserSight();

    /// <summary>
    /// Activates the laser sight on aim.
    /// </summary>
    /// <param name="activate">Is the aim being activated?.</param>
	void ActivateLaserSightOnAim(bool activate);
}
}
