using UnityEngine;

namespace Opsive.ThirdPersonController
{
public interface IThrownObject
{

  /// <summary>
  /// Applies the throw force.
  /// </summary>
  /// <param name="originator">The gameobject that thre object to throw.</param>
  /// <param name="force">The force to apply.</param>
  /// <param name="torque">The torque to apply.</param>
	void ApplyThrowForce(GameObject originator, Vector3 force, Vector3 torque);
}
}
