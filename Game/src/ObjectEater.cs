/*
 * Drives an eater through SHOW, EAT, EATEN, SPIT and DONE with matching animations and hands the
 * zombie over at fixed points. In SHOW, Update tests the zombie's check points against the eater;
 * a hit frightens the zombie and starts EAT. Halfway through the eating clip the zombie is set
 * EATEN; when the clip ends the eater chews and shows the worm-angle GUI. EATEN waits for an
 * outside SetState; SPIT then calls the zombie's OnEater halfway and ends in DONE.
 */
using UnityEngine;

public class ObjectEater : MonoBehaviour
{
    #region -- global enum --

    public enum STATE
    {
        INIT = 0,
        SHOW,
        EAT,
        EATEN,
        SPIT,
        DONE,
        HIDE,

        MAX_COUNT,
    }
    #endregion

    private Animation m_Animation;
    private Renderer[] m_Renders;

    private Vector3 m_InitPos;
    private STATE m_State;
    private float m_ElapsedTime;
    /// <summary>
    /// Clip length per state, written on entry and compared with m_ElapsedTime by Update.
    /// </summary>
    private float[] m_Timeout = new float[(int)STATE.MAX_COUNT];

    /// <summary>
    /// Cleared on entering EAT and SPIT so each halfway event fires once per entry.
    /// </summary>
    private bool m_isDone;

    #region -- exposed for inspector --

    public int MinSector;
    public int MaxSector;

    #endregion

    public Vector3 InitPos { get { return m_InitPos; } }

    #region MonoBehaviour
    private void OnEnable()
    {
        m_Animation = GetComponentInChildren<Animation>();
        m_Renders = GetComponentsInChildren<Renderer>();

        m_InitPos = transform.localPosition;
        // m_State starts at its default INIT, so this first SetState goes through; re-enabling
        // while already in SHOW returns early and does not replay belch.
        SetState(STATE.SHOW);
    }

    private void Update()
    {
        m_ElapsedTime += Time.deltaTime;

        switch (m_State)
        {
            case STATE.SHOW: break;

            case STATE.EAT:
                {
                    float t = m_Timeout[(int)m_State];
                    // Example: a 2-second eating clip triggers the sound and zombie handover just
                    // after 1 second.
                    if (m_isDone == false && m_ElapsedTime > t * 0.5f)
                    {
                        Root.PlaySound("snd_zombie_eaten");
                        m_isDone = true;
                        ObjectZombie.Instance.SetState(ObjectZombie.STATE.EATEN);
                    }

                    if (m_ElapsedTime > t)
                        SetState(STATE.EATEN);
                    break;
                }

            case STATE.EATEN:
                break;

            case STATE.SPIT:
                {
                    float t = m_Timeout[(int)m_State];
                    if (m_isDone == false && m_ElapsedTime > t * 0.5f)
                    {
                        m_isDone = true;
                        ObjectZombie.Instance.OnEater();
                    }

                    if (m_ElapsedTime > t)
                        SetState(STATE.DONE);
                    break;
                }

            case STATE.DONE: break;
            case STATE.HIDE: break;
        }

        if (m_State == STATE.SHOW)
        {
            // Checks run only while the parent sits above y -2 and left of x 240, during FLY, and
            // while the zombie is neither waiting nor in the ship.
            if (transform.parent.localPosition.y > -2)
            {
                if (transform.parent.localPosition.x < 240 && 
                    SceneGame.Instance.State == SceneGame.STATE.FLY &&
                    ObjectZombie.Instance.State != ObjectZombie.STATE.WAIT &&
                    ObjectZombie.Instance.State != ObjectZombie.STATE.SHIP )
                
                {
                    foreach (Vector3 pos in ObjectZombie.Instance.CheckPoints)
                    {
                        Vector3 delta = pos - transform.position;
                        // Hit box relative to the eater: from 8 units left to 0.5 right, and less
                        // than 13 above with no lower limit. A point at delta (-4, 5) hits; one at
                        // (1, 5) does not.
                        if (delta.x > -8.0f && delta.x < 0.5f && delta.y < 13)
                        {
                            ObjectZombie.Instance.SetState(ObjectZombie.STATE.FRIGHTEN);
                            SetState(STATE.EAT);
                            break;
                        }
                    }
                }
            }
        }
    }
    #endregion    

    public void SetState(STATE state)
    {
        // Re-entering the current state does nothing, so the clip and timer are not restarted.
        if (state == m_State) return;

        _OnLeaveState(m_State, state);

        // m_State changes before _OnEnterState runs, so that method writes m_Timeout under the new
        // state.
        STATE from = m_State;
        m_State = state;
        m_ElapsedTime = 0;

        _OnEnterState(from, state);
    }

    private void _OnEnterState(STATE from, STATE to)
    {
        switch (to)
        {
            case STATE.SHOW:
                m_Timeout[(int)m_State] = m_Animation["belch"].length;
                m_Animation.Play("belch");
                break;

            case STATE.EAT:
                m_isDone = false;
                m_Timeout[(int)m_State] = m_Animation["eating"].length;
                m_Animation.Play("eating");
                break;

            case STATE.EATEN:
                GUI_Game_WormAngle.Instance.SetTarget(this);
                GUI_Game_WormAngle.Instance.Show();

                m_Timeout[(int)m_State] = m_Animation["chew"].length;
                m_Animation.Play("chew");
                break;

            case STATE.SPIT:
                m_isDone = false;
                m_Timeout[(int)m_State] = m_Animation["spit"].length;
                m_Animation.Play("spit");
                break;

            case STATE.DONE:
                // No timeout is stored for DONE, and Update has no transition out of DONE or HIDE.
                m_Animation.Play("belch");
                break;

            case STATE.HIDE: break;
        }
    }

    private void _OnLeaveState(STATE from, STATE to)
    {
        switch (from)
        {
            case STATE.SHOW: break;
            case STATE.EAT: break;
            case STATE.EATEN: break;
            case STATE.SPIT: break;
            case STATE.DONE: break;
            case STATE.HIDE: break;
        }
    }
}
