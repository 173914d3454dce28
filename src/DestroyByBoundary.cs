/*
 * Destroys any object that leaves this trigger volume, then adds score.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{
    public GameManagers gameManagers;

    void OnTriggerExit(Collider other)
    {
        Destroy(other.gameObject);

        gameManagers.AddScore();
    }
}
