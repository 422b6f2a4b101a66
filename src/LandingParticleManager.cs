/*
 * Stores both gear objects and a particle object; the activation method does nothing.
 */
using UnityEngine;

public class LandingParticleManager : MonoBehaviour
{

    public GameObject leftGear;
    public GameObject rightGear;
    public GameObject particle;

    public void ativarParticulas(float rotation)
    {
    }
}
