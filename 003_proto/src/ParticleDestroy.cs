/*
 * Collects the particle systems of the direct children at Start and destroys the object in the
 * first LateUpdate where none of them is alive.
 */
using UnityEngine;

public class ParticleDestroy : MonoBehaviour
{
    public ParticleSystem[] particleList;

    void Start()
    {
        particleList = new ParticleSystem[transform.childCount];
        for (int i = 0; i < transform.childCount; i ++)
        {
            // A child without a particle system leaves a null slot, and a null slot blocks
            // destruction.
            if (transform.GetChild(i).particleSystem != null)
            {
                particleList[i] = transform.GetChild(i).particleSystem;
            }
        }
    }


    void LateUpdate()
    {
        bool livingParticleCount = true;
        foreach (ParticleSystem particle in particleList)
        {
            if (particle == null || particle.IsAlive())
            {
                livingParticleCount = false;
            }
        }
        if (livingParticleCount == true)
        {
            transform.DestroyObj();
        }
    }
}
