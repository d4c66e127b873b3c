using UnityEngine;

namespace Opsive.ThirdPersonController
{
public interface IInteractableTarget
{

    /// <summary>
    /// Is the interaction ready to play.
    /// </summary>
    /// <returns>The interaction state of the target.</returns>
	bool IsInteractionReady();

    /// <summary>
    /// The interactable target has been interacted with.
    /// </summary>
	void Interact();
}
}
