/*
 * Destroys its game object two seconds after Unity runs Start as a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DestroyCollisionParticle : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        // Subclasses can override Kill to change what happens after the delay.
        Kill();
    }

    public virtual void Kill()
    {
        Destroy(gameObject);
    }
}
