/*
 * Drives the hero's swing. On start it clones one weapon prefab into the hand, chosen by the
 * equipped item. A small state machine then plays animations, and during ATTACK it fires a sound,
 * a spark and the zombie's START state at fixed times before moving to LOOK and the scene's FLY
 * state. Each frame the hero's local position shifts opposite to ObjectZombie's PosX and PosY.
 * Instance points at the most recently enabled hero, and m_State changes only through SetState.
 */
using UnityEngine;
using Arch;

public class ObjectHero : MonoBehaviour
{
    public enum STATE
    {
        INIT = 0,
        WAIT,
        ATTACK,
        LOOK,

        MAX_COUNT
    }

    /// <summary>
    /// Set in OnEnable, so the last enabled hero wins; nothing here clears it when the object is
    /// disabled.
    /// </summary>
    static ObjectHero ms_Instance = null;
    public static ObjectHero Instance { get { return ms_Instance; } }

    public Transform weapon_fish;
    public Transform weapon_hammer;
    public Transform weapon_pipe;
    public Transform weapon_wood;
    public Transform hand;
    public ObjectSprite spark;

    STATE m_State;
    float m_ElapsedTime;
    bool m_SoundPlayed;
    bool m_Attacked;

    /// <summary>
    /// Per-state time limit indexed by STATE. Only the ATTACK slot is written, set to the hit
    /// clip's length on entering ATTACK, and only the ATTACK branch of Update compares against it.
    /// </summary>
    float[] m_Timeout = new float[(int)STATE.MAX_COUNT];

    Animation m_Animation;

    public Transform hero;
    bool isInit;
    /// <summary>
    /// Captured once in Start; Update offsets from it and Reset restores it.
    /// </summary>
    Vector3 m_InitPos;
    public float move_speed;

    void OnEnable()
    {
        ms_Instance = this;
    }

	void Start ()
    {
		// The start position is captured only when a hero transform is assigned. Update's view
		// following needs the same condition, so without hero neither happens.
		if (!isInit && hero != null)
        {
            isInit = true;
            m_InitPos = transform.localPosition;
        }

        m_Animation = GetComponentInChildren<Animation>();

        // A null entry falls through to the plain wood weapon below, which is placed at the hand's
        // origin instead of being lifted by 0.05.
        var item = T_DocItem.LIST[DataHero.Data.Equiped];
        if (item != null)
        {
            // Each weapon is cloned and parented to hand. Hammer and fish are rotated 90 degrees
            // about x, wood and pipe keep zero rotation, and any unlisted weapon type gets the
            // wood prefab.
            switch (item.WeaponType)
            {
                case E_TYPE_WEAPON.WOOD:
                    {
                        var obj = (Transform)Instantiate(weapon_wood);
                        obj.parent = hand;
                        obj.localPosition = new Vector3(0f, 0.05f, 0f);
                        obj.localRotation = Quaternion.Euler(0f, 0f, 0f);
                        obj.localScale = Vector3.one;
                    }
                    break;
                case E_TYPE_WEAPON.PIPE:
                    {
                        var obj = (Transform)Instantiate(weapon_pipe);
                        obj.parent = hand;
                        obj.localPosition = new Vector3(0f, 0.05f, 0f);
                        obj.localRotation = Quaternion.Euler(0f, 0f, 0f);
                        obj.localScale = Vector3.one;
                    }
                    break;
                case E_TYPE_WEAPON.HAMMER:
                    {
                        var obj = (Transform)Instantiate(weapon_hammer);
                        obj.parent = hand;
                        obj.localPosition = new Vector3(0f, 0.05f, 0f);
                        obj.localRotation = Quaternion.Euler(90f, 0f, 0f);
                        obj.localScale = Vector3.one;
                    }
                    break;
                case E_TYPE_WEAPON.FISH:
                    {
                        var obj = (Transform)Instantiate(weapon_fish);
                        obj.parent = hand;
                        obj.localPosition = new Vector3(0f, 0.05f, 0f);
                        obj.localRotation = Quaternion.Euler(90f, 0f, 0f);
                        obj.localScale = Vector3.one;
                    }
                    break;
                default:
                    {
                        var obj = (Transform)Instantiate(weapon_wood);
                        obj.parent = hand;
                        obj.localPosition = new Vector3(0f, 0.05f, 0f);
                        obj.localRotation = Quaternion.Euler(0f, 0f, 0f);
                        obj.localScale = Vector3.one;
                    }
                    break;
            }
        }
        else
        {
            var obj = (Transform)Instantiate(weapon_wood);
            obj.parent = hand;
            obj.localPosition = Vector3.zero;
            obj.localRotation = Quaternion.Euler(0f, 0f, 0f);
            obj.localScale = Vector3.one;
        }

        // m_State already holds INIT, its default value, so this call returns at once and runs no
        // enter or leave step.
        SetState(STATE.INIT);
	}

    void Update()
    {
        float timeout = m_Timeout[(int)m_State];
        m_ElapsedTime += Time.deltaTime;

        // Update View
        if (ObjectZombie.Instance != null && hero != null)
        {
            var pos = transform.localPosition;
            // Moves opposite to the zombie, with PosY clamped at -8. For example, PosY -20 is
            // treated as -8, which puts y at 8 above the start y; ObjectTile uses the same clamp.
            pos.x = m_InitPos.x - ObjectZombie.Instance.PosX;
            pos.y = m_InitPos.y - Mathf.Max(-8f, ObjectZombie.Instance.PosY);
            transform.localPosition = pos;
        }

        // State Update
        switch (m_State)
        {
            case STATE.INIT:
                break;
            case STATE.WAIT:
                break;
            case STATE.ATTACK:
                {
                    // Timeline inside the hit clip: swing sound after 0.5 s, impact after 0.65 s,
                    // and exit once the clip length stored on entry has passed. The two flags keep
                    // each event to one firing per swing.
                    if (!m_SoundPlayed && m_ElapsedTime > 0.50f)
                    {
                        m_SoundPlayed = true;
                        Root.PlaySound("snd_hero_swing");
                    }
                    if (!m_Attacked && m_ElapsedTime > 0.65f)
                    {
                        m_Attacked = true;
                        spark.Play(1);
                        // The impact launches the zombie by switching it to START; this needs
                        // ObjectZombie.Instance to be set.
                        ObjectZombie.Instance.SetState (ObjectZombie.STATE.START);
                    }
                    if (m_ElapsedTime > timeout)
                    {
                        // Entering LOOK moves hero to x 5 first, then the scene switches into its
                        // FLY state.
                        SetState(STATE.LOOK);
                        SceneGame.Instance.SetState(SceneGame.STATE.FLY);
                    }
                }
                break;
            case STATE.LOOK:
                break;
        }
    }

    /// <summary>
    /// Prepares the hero for another round: restores the start position, reactivates the whole
    /// object tree and returns to WAIT, which replays the idle clip at half speed.
    /// </summary>
    public void Reset()
    {
        transform.localPosition = m_InitPos;
        Instance.gameObject.SetActiveRecursively(true);

        SetState(STATE.WAIT);
    }

    public void SetState(STATE state)
    {
        // Ignoring a repeat keeps an ATTACK in progress from restarting its timer and event flags.
        if (state == m_State)
            return;

        // Leave runs while m_State still holds the old state, and enter runs after it holds the
        // new one. Both helpers switch on m_State, so this order is what lets each of them see the
        // right state.
        _OnLeaveState(m_State, state);
        var last_state = m_State;
        m_State = state;
        m_ElapsedTime = 0f;
        _OnEnterState(last_state, state);
    }
    void _OnEnterState(STATE from, STATE to)
    {
        switch (m_State)
        {
            case STATE.WAIT:
                {
                    m_Animation["default"].speed = 0.5f;
                    m_Animation.Play("default");
                }
                break;
            case STATE.ATTACK:
                {
                    m_SoundPlayed = false;
                    m_Attacked = false;

                    m_Animation["hit"].normalizedTime = 0f;
                    m_Animation["hit"].speed = 1f;
                    m_Animation.Play("hit");
                    m_Timeout[(int)m_State] = m_Animation["hit"].length;
                }
                break;
            case STATE.LOOK:
                {
                    m_Animation["default"].speed = 0.5f;
                    m_Animation.Play("default");
                    // Leaving LOOK puts this child back at zero.
                    hero.localPosition = new Vector3(5f, 0f, 0f);
                }
                break;
        }
    }
    void _OnLeaveState(STATE from, STATE to)
    {
        switch (m_State)
        {
            case STATE.WAIT:
                {
                }
                break;
            case STATE.ATTACK:
                {
                }
                break;
            case STATE.LOOK:
                {
                    hero.localPosition = Vector3.zero;
                }
                break;
        }
    }
}
