// Stand-ins for the third person character controller asset (Opsive.ThirdPersonController): the character
// controller, which only logs what it is asked, and the animator monitor.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class RigidbodyCharacterController : MonoBehaviour
	{
		public void TryStopAllAbilities() => Debug.Log(name + " RigidbodyCharacterController.TryStopAllAbilities");
	}

	public class AnimatorMonitor : MonoBehaviour
	{
	}
}
