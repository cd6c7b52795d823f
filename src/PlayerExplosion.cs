/*
 * Removes its own game object when AnimationEnd is invoked.
 */
using UnityEngine;

public class PlayerExplosion : MonoBehaviour {
    public void AnimationEnd()
    {
        Destroy(gameObject);
    }
}
