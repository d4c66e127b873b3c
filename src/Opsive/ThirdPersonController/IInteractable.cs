using UnityEngine;

namespace Opsive.ThirdPersonController
{
public interface IInteractable
{

    /// <summary>
    /// Returns the ID of the interaction.
    /// </summary>
    /// <returns>The ID of the interaction.</returns>
	int GetInteractableID();

    /// <summary>
    /// Returns true if the interaction is able to be performed.
    /// </summary>
    /// <returns>True if the interaction is able to be performed.</returns>
	bool CanInteract();

    /// <summary>
    /// If the interaction requires the interactor to match the character's position and rotation.
    /// </summary>
    /// <returns>True if the interactor needs to match the character's position and rotation.</returns>
	bool RequiresTargetInteractorPosition();

    /// <summary>
    /// Returns the rotation that the character must match before interacting.
    /// </summary>
    /// <returns>The rotation that the character must match before interacting.</returns>
        Quaternion GetTargetInteractorRotation();

    /// <summary>
    /// Returns the position that the character must match before interacting.
    /// </summary>
    /// <param name="interactorTransform">The target position of the character's transform.</param>
    /// <returns>The position that the character must match before interacting.</returns>
        Vector3 GetTargetInteractorPosition(Transform interactorTransform);

    /// <summary>
    /// The character has initiated an interaction with the object.
    /// </summary>
	void Interact();
}
}
