/*
 * Activates a projectile on Space release and deactivates it once the assigned particle system is
 * no longer alive.
 */
using UnityEngine;

public class PlayAnimOnKeyUp : MonoBehaviour
{
    public GameObject mainProjectile;
    public ParticleSystem mainParticleSystem;


    // Update is called once per frame
    void Update()
    {
        

        if (Input.GetKeyUp(KeyCode.Space))
        {
            mainProjectile.SetActive(true);
        }
        // Runs after the activation check, so a dead system cancels activation in that same frame.
        if (!mainParticleSystem.IsAlive())
        {
            mainProjectile.SetActive(false);
        }
    }
}
