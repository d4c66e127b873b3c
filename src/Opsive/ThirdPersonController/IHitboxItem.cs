using UnityEngine;

namespace Opsive.ThirdPersonController
{
public interface IHitboxItem
{

 /// <summary>
 /// The Hitbox has collided with another object.
 /// </summary>
 /// <param name="other">The other object that the hitbox has collided with.</param>
	void HitboxCollision(Collision other);
}
}
