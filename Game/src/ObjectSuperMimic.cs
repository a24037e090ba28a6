/*
 * Boxed enemy that, while in SHOW, tests zombie checkpoints against its world position. On a near
 * hit it dies with a rage sound if the zombie is raging or in SHIP, and is stunned with a damage
 * sound otherwise; either way it then notifies the zombie. DEAD plays an explosion and throws the
 * box along a parabola for one second before HIDE disables the mesh. Every enable registers the
 * instance in the static list, which ToArray copies and Clear empties.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectSuperMimic : MonoBehaviour
{
    public enum STATE
    {
        SHOW = 0,
        STUN,
        DEAD,
        HIDE,

    }
    /// <summary>
    /// Half of a gravity of 200, so the jump follows y = 4 - 100 t^2, with t counting down from
    /// 0.2.
    /// </summary>
    const float Half_G = 0.5f * 200f;
    const float max_JumpTime = 0.2f;
    const float max_JumpHeight = 4f;

    public Transform box;
    public ObjectSprite explostion;
    public int MinSector;
    public int MaxSector;

    /// <summary>
    /// Instances are added on each enable and not removed on disable; only Clear empties the list.
    /// </summary>
    static public List<ObjectSuperMimic> ms_List = new List<ObjectSuperMimic>();
    static public ObjectSuperMimic[] ToArray() { return ms_List.ToArray(); }
    static public void Clear() { ms_List.Clear(); }
    

    Animation m_Animation;
    SkinnedMeshRenderer m_Render;

    Vector3 m_InitPos;
    STATE m_State;
    float m_ElapsedTime;

    void OnEnable()
    {
        m_Animation = GetComponentInChildren<Animation>();
        m_Render = GetComponentInChildren<SkinnedMeshRenderer>();
        ms_List.Add(this);
    }
    /// <summary>
    /// Cached components are dropped here and fetched again on the next enable.
    /// </summary>
    void OnDisable()
    {
        m_Animation = null;
        m_Render = null;
    }
    void Start()
    {
        // Box start position, restored when leaving DEAD.
        m_InitPos = box.transform.localPosition;
    }

    void Update()
    {
        m_ElapsedTime += Time.deltaTime;
        switch (m_State)
        {
            case STATE.SHOW:
            case STATE.STUN:
            case STATE.HIDE:
                break;
            case STATE.DEAD:
                if (m_ElapsedTime > 1f)
                {
                    SetState(STATE.HIDE);
                }
                else
                {
                    var pos = box.transform.localPosition;
                    // The box starts at y 0 at 0 s and peaks at 4 after 0.2 s. By 1 s it is at 4 -
                    // 100 * 0.64 = -60, when HIDE takes over.
                    var t = max_JumpTime - m_ElapsedTime;
                    pos.y = max_JumpHeight - Half_G * t * t;
                    pos.z = 20f;
                    box.transform.localPosition = pos;
                }
                break;
        }

        if (m_State == STATE.SHOW)
        {
            if (transform.parent.localPosition.y > -2f)
            {
                if (transform.parent.localPosition.x < 240f)
                {
                    foreach (var pos in ObjectZombie.Instance.CheckPoints)
                    {
                        float dx = Mathf.Abs(pos.x - transform.position.x);
                        float dy = Mathf.Abs(pos.y - transform.position.y);
                        // A hit needs both world-space gaps under 8, wider than the plain mimic's
                        // 5. break keeps OnSuperMimic to one call per hit.
                        if (dx < 8f && dy < 8f)
                        {
                            if (ObjectZombie.Instance.isRage || ObjectZombie.Instance.State == ObjectZombie.STATE.SHIP)
                            {
                                Root.PlaySound("snd_zombie_rage");
                                SetState(STATE.DEAD);
                            }
                            else
                            {
                                Root.PlaySound("snd_zombie_damage");
                                SetState(STATE.STUN);
                            }

                            ObjectZombie.Instance.OnSuperMimic(); 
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

        _OnLeaveState(last_state, state);
        _OnEnterState(last_state, state);
    }
    void _OnEnterState(STATE from, STATE to)
    {
        switch (to)
        {
            case STATE.SHOW:
                m_Animation["move"].normalizedTime = UnityEngine.Random.Range(0f, 1f);
                m_Animation.Play("move");
                break;
            case STATE.STUN:
                break;
            case STATE.DEAD:
                explostion.Play();
                break;
            case STATE.HIDE:
                m_Render.enabled = false;
                break;
        }
    }
    void _OnLeaveState(STATE from, STATE to)
    {
        switch (from)
        {
            case STATE.SHOW:
                break;
            case STATE.STUN:
                break;
            case STATE.DEAD:
                box.transform.localPosition = m_InitPos;
                break;
            case STATE.HIDE:
                m_Render.enabled = true;
                break;
        }
    }

    /// <summary>
    /// Kills the box from SHOW or STUN and returns true. In DEAD or HIDE it changes nothing and
    /// returns false, so a caller can count each kill once.
    /// </summary>
    public bool Dead()
    {
        switch (m_State)
        {
            case STATE.SHOW:
            case STATE.STUN:
                SetState(STATE.DEAD);
                return true;
        }
        return false;
    }
}
