/*
 * Mimic obstacle that, while shown during the scene's FLY state, checks each zombie checkpoint
 * against its own world position. On a near hit it plays an explosion, hides its animated parts
 * and notifies the zombie. State changes go through SetState, whose enter and leave steps only
 * toggle animations and mesh renderers.
 */
using UnityEngine;

public class ObjectMimic : MonoBehaviour
{
    public enum STATE
    {
        INIT = 0,
        SHOW,
        EXPLODE,
        HIDE,
    }
    public ObjectSprite explostion;
    public Transform[] anims;
    public int MinSector;
    public int MaxSector;

    Vector3 m_InitPos;
    /// <summary>
    /// Local position as of the most recent enable.
    /// </summary>
    public Vector3 InitPos { get { return m_InitPos; } }

    STATE m_State;
    float m_ElapsedTime;

    void OnEnable()
    {
        m_InitPos = transform.localPosition;
    }

    void Start()
    {

    }

    void Update()
    {
        m_ElapsedTime += Time.deltaTime;
        switch (m_State)
        {
            case STATE.SHOW:
                break;
            case STATE.HIDE:
                break;
        }

        if ( m_State == STATE.SHOW && SceneGame.Instance.State == SceneGame.STATE.FLY)
        {
            // Checked only while the parent is above y -2 and left of x 240. A hit needs both
            // world-space gaps under 5, and break stops at the first matching checkpoint so
            // OnMimic fires once.
            if (transform.parent.localPosition.y > -2f)
            {
                if (transform.parent.localPosition.x < 240f)
                {
                    foreach (var pos in ObjectZombie.Instance.CheckPoints)
                    {
                        float dx = Mathf.Abs(pos.x - transform.position.x);
                        float dy = Mathf.Abs(pos.y - transform.position.y);
                        if (dx < 5f && dy < 5f)
                        {
                            Root.PlaySound("snd_zombie_rage");
                            explostion.Play(4);

                            SetState(STATE.HIDE);
                            ObjectZombie.Instance.OnMimic(); 
                            break;
                        }
                    }
                }
            }
        }
    }

    public void SetState(STATE state)
    {
        if (state == m_State)
            return;

        var last_state = m_State;
        m_State = state;
        m_ElapsedTime = 0f;

        // m_State is already updated here, but both helpers switch on their from and to arguments
        // instead.
        _OnLeaveState(last_state, state);
        _OnEnterState(last_state, state);
    }
    void _OnEnterState(STATE from, STATE to)
    {
        switch (to)
        {
            case STATE.SHOW:
                foreach (var tf in anims)
                {
                    // Each part's move clip starts at a random point, so the parts do not animate
                    // in step.
                    tf.animation["move"].normalizedTime = UnityEngine.Random.Range(0f, 1f);
                    tf.animation.Play("move");
                }
                break;
            case STATE.HIDE:
                foreach (var tf in anims)
                    tf.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
                break;
        }
    }
    void _OnLeaveState(STATE from, STATE to)
    {
        switch (from)
        {
            case STATE.SHOW:
                break;
            case STATE.HIDE:
                // Re-enables the meshes that entering HIDE turned off.
                foreach (var tf in anims)
                    tf.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
                break;
        }
    }
}
