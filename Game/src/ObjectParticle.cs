/*
 * Wraps a child particle emitter so its emission can be switched off and back on to the rates it
 * had at first enable. Its smoke drift is set as a direction scaled by speed.
 */
using UnityEngine;

public class ObjectParticle : MonoBehaviour
{
    public Transform smoke;

    ParticleEmitter emit;
    bool init = false;
    float min_emit;
    float max_emit;
    public float speed = 10f;

    void OnEnable()
    {
        emit = GetComponentInChildren<ParticleEmitter>();
        if (emit != null)
        {
            emit.worldVelocity = new Vector3(0f, 0f, 0f);
        }
        // Rates are saved only once, so Enable(true) restores the first-seen values even after
        // Enable(false) has zeroed them.
        if (!init)
        {
            init = true;

            min_emit = emit.minEmission;
            max_emit = emit.maxEmission;
        }
    }

    public void Enable(bool val)
    {
        if (val)
        {
            emit.minEmission = min_emit;
            emit.maxEmission = max_emit;
        }
        else
        {
            emit.minEmission = 0f;
            emit.maxEmission = 0f;
        }
    }

    public void SetSmokeDir( float x, float y, float z)
    {
        emit.worldVelocity = new Vector3(speed * x, speed * y, speed * z);
    }
}
