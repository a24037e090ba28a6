/*
 * Simulates a launched zombie's flight. Entering START turns the angle and power gauges into a
 * velocity. Each Update then applies gravity, advances a double-precision position, bounces off
 * the ground and moves the transform only when the position leaves the band between Bottom and
 * Top. SetState runs _OnLeaveState before _OnEnterState, swapping animations, effects, model scale
 * and the ship model. Public hit handlers change velocity through _AddEnergy and _AddVelocity and
 * feed a 0..1 rage gauge; a full gauge switches to ANGRY or gives an extra boost. Each push also
 * kicks a small visual offset that springs back to zero.
 */
using UnityEngine;
using Arch;

public class ObjectZombie : MonoBehaviour
{
    /// <summary>
    /// Speed caps applied only by Speed_X and Speed_Y; the raw velocity in m_Speed_X and m_Speed_Y
    /// may exceed them.
    /// </summary>
    private const float MaxSpeed_Normal = 300.0f;
    private const float MaxSpeed_Ship = 500.0f;
    private const float Gravity = 60.0f;
    private const float div_150 = 0.00666666666f;
    /// <summary>
    /// While PosY lies between Bottom and Top, the transform keeps its launch height; outside the
    /// band it moves by the excess.
    /// </summary>
    public const float Top = 1025.0f;
    public const float Bottom = -8.0f;
    /// <summary>
    /// A local-space floor, compared against m_InitPos.y + PosY rather than against PosY alone.
    /// </summary>
    public const float Ground = -17.0f;
    public const float SCALE = 0.5f;
    public Transform prefab_explosion;
    public Transform prefab_smoke;
    public Transform prefab_fly;
    public Transform zombie;
    public Transform ship;
    public Transform emotion;
    public Transform ass;
    public ObjectSprite explosion;
    public ObjectSprite spark;
    /////////////////////////////////////
    //          Member Variable        //
    private static ObjectZombie ms_Instance = null;
    /// <summary>
    /// Amounts added to the rage gauge per event; the gauge is clamped to the range 0..1.
    /// </summary>
    private float Rage_From_Bounce = 0.08f;
    private float Rage_From_Timer = 0.01f;
    private float Rage_From_Coin = 0.003f;
    private float Rage_From_Power = 0.003f;
    private float Rage_From_Bird = 0.080f;
    private float Rage_From_Mimic = 0.100f;
    private float Rage_From_SuperMimic = 0.010f;
    private float Rage_From_Worm = 0.2f;
    /// <summary>
    /// Added to the squared speed by _AddEnergy, so it acts as energy: a speed of 100 becomes
    /// sqrt(10000 + 6400) ≈ 128.
    /// </summary>
    private float Plus_Angry = 6400.0f; // add speed
    /// <summary>
    /// Scaled by m_PlusPower in Explode; at speed 100 with m_PlusPower 1 the result is sqrt(10000 +
    /// 36000) ≈ 214.
    /// </summary>
    private float Plus_Explosion = 36000.0f; // add speed
    private float Rage_Mode_Time = 3.0f;
    private float Push_Warm = 48000.0f;
    private float Push_Eater = 48000.0f;
    private float Push_Mimic = 4800.0f; // add speed
    private float Push_SuperMimic = 19200.0f;
    private ObjectParticle fxSmoke;
    private ObjectParticle fxFly;
    private Animation m_Animation;
    private SavedScore m_Score = new SavedScore();
    /// <summary>
    /// Precomputed 5 and 15 degree rotations used by OnBird.
    /// </summary>
    private float cos05 = Mathf.Cos(5f / 180f * Mathf.PI);
    private float sin05 = Mathf.Sin(5f / 180f * Mathf.PI);
    private float cos15 = Mathf.Cos(15f / 180f * Mathf.PI);
    private float sin15 = Mathf.Sin(15f / 180f * Mathf.PI);
    /// <summary>
    /// The current position plus three points stepped back along the capped travel direction, a
    /// quarter of a frame's travel apart; rebuilt every Update.
    /// </summary>
    private Vector3[] m_CheckPoints = new Vector3[4];

    /////////////////////////////////////
    //         Internal Variable       //
    private bool m_isInit = false;
    private Vector3 m_InitPos = new Vector3();
    /// <summary>
    /// Flight position relative to the launch point, kept in double so long distances keep
    /// precision; the transform shows only part of it.
    /// </summary>
    private double m_PosX;
    private double m_PosY;
    private float m_Speed = 0.0f;
    private float m_Speed_X = 0.0f;
    private float m_Speed_Y = 0.0f;
    private float m_RageGauge = 0.0f;
    /// <summary>
    /// Visual offset and its velocity: set by _AddVelocity and pulled back to zero by Update.
    /// </summary>
    private float m_Delta_VeloX = 0.0f;
    private float m_Delta_VeloY = 0.0f;
    private float m_Delta_PosX = 0.0f;
    private float m_Delta_PosY = 0.0f;
    /// <summary>
    /// Stat multipliers set in Start from DataHero.
    /// </summary>
    private float m_PlusPower = 1.0f;
    private float m_PlusRage = 1.0f;
    private float m_PlusCon = 1.0f;
    /// <summary>
    /// While true, Update returns immediately, freezing movement and check points.
    /// </summary>
    private bool m_isAttacked = false;

    public enum STATE
    {
        /// <summary>
        /// INIT also serves as a throwaway state in Explode, letting RAGE_ANGRY be re-entered.
        /// </summary>
        INIT, WAIT, FRIGHTEN, START, NORMAL, ANGRY, RAGE, RAGE_ANGRY, SHIP, EATEN, DEAD, MAX_COUNT
    }
    
    private float m_Timeout = 0.0f;
    private STATE m_State = STATE.INIT;
    private float m_ElapsedTime = 0.0f;

    /////////////////////////////////////
    
    public static ObjectZombie Instance { get { return ms_Instance; } }
    public static SavedScore Score { get { return ms_Instance.m_Score; } }

    public Vector3[] CheckPoints
    {
        get { return m_CheckPoints; }
    }
    public bool isRage
    {
        get
        {
            switch (m_State)
            {
                case STATE.RAGE:
                case STATE.RAGE_ANGRY:
                    return true;
                default:
                    break;
            }
            return false;
        }
    }
    public int Sector
    {
        get
        {
            // Integer arithmetic: with Level 4 and PosX 500 this gives (4/2 - 1) + 500/240 = 1 + 2
            // = 3.
            return (DataHero.Data.Level / 2 - 1) + ( (int)PosX / 240 );
        }
    }
    public int Distance
    {
        get
        {
            // Half of PosX, truncated; PosX 1234 gives 617.
            return (int)(SCALE * PosX);
        }
    }
    public int Height
    {
        get
        {
            // Measured from Ground, so it is 0 at the moment the ground is touched.
            return (int)(SCALE * (PosY + m_InitPos.y - Ground));
        }
    }

    public float PosX
    {
        get { return (float)m_PosX; }
    }
    public float PosY
    {
        get { return (float)m_PosY; }
    }
    public float ViewX
    {
        // Removes the visual kick offset, giving the unshaken screen position.
        get { return transform.localPosition.x - m_Delta_PosX; }
    }
    public float ViewY
    {
        get { return transform.localPosition.y - m_Delta_PosY; }
    }

    public float CameraPosY
    {
        // PosY clamped to the range [Bottom, Top].
        get { return Mathf.Min(Top, Mathf.Max(Bottom, PosY)); }
    }

    public float RealSpeed_X
    {
        get
        {
            return m_Speed_X;
        }
    }
    public float RealSpeed_Y
    {
        get
        {
            return m_Speed_Y;
        }
    }
    public float Speed_X
    {
        get
        {
            // Scales the raw component so the total never exceeds the cap while keeping its
            // direction: at m_Speed 600 in normal flight the factor is 300/600 = 0.5. The zero
            // check avoids dividing by zero.
            if (m_Speed == 0.0f)
                return 0.0f;
            if (State == STATE.SHIP)
                return m_Speed_X * Mathf.Min(1.0f, MaxSpeed_Ship / m_Speed);
            return m_Speed_X * Mathf.Min(1.0f, MaxSpeed_Normal / m_Speed);
        }
    }

    public float Speed_Y
    {
        get
        {
            if (m_Speed == 0.0f)
                return 0.0f;
            if (State == STATE.SHIP)
                return m_Speed_Y * Mathf.Min(1.0f, MaxSpeed_Ship / m_Speed);
            return m_Speed_Y * Mathf.Min(1.0f,MaxSpeed_Normal / m_Speed);
        }
    }

    public Vector3 InitPos
    {
        get { return m_InitPos; }
    }
    public float CurrentRange2
    {
        get
        {
            // Squared radius: 144 in SHIP, (6·m_PlusCon)² in RAGE (about 42.8 when m_PlusCon is
            // 1.09), and 20 otherwise.
            if( m_State == STATE.SHIP )
                return 12.0f * 12.0f;
            if (m_State == STATE.RAGE)
                return 6.0f * m_PlusCon * 6.0f * m_PlusCon;
            return 20.0f;
        }
    }
    public STATE State
    {
        get { return m_State; }
    }  

    /////////////////////////////////////

    void OnEnable()
    {
        // The most recently enabled zombie becomes Instance.
        ms_Instance = this;
    }

    void Start()
    {
        // Each stat point adds a fixed fraction; for example Pow 10 gives m_PlusPower 1.2.
        m_PlusPower = 1f + 0.02f * DataHero.Pow;
        m_PlusCon = 1f + 0.009f * DataHero.Con;
        m_PlusRage = 1f + 0.01f * DataHero.Rag;
        m_Animation = zombie.GetComponentInChildren<Animation>();

        // One-time setup, so the particle effects are not instantiated twice.
        if (!m_isInit)
        {
            m_isInit = true;

            // The launch position becomes the origin for m_PosX and m_PosY and the reference for
            // Ground, Bottom and Top.
            m_InitPos = transform.localPosition;
            for (int i = 0; i < m_CheckPoints.Length; i++)
            {
                m_CheckPoints[i] = m_InitPos;
            }
            m_PosX = 0.0f;
            m_PosY = 0.0f;
            m_isAttacked = false;

            Transform trans = (Transform)GameObject.Instantiate(prefab_smoke);
            trans.parent = transform;
            trans.localPosition = new Vector3(0.0f, 1.5f, 0.0f);
            fxSmoke = trans.GetComponent<ObjectParticle>();

            Transform trans2 = (Transform)GameObject.Instantiate(prefab_fly);
            trans2.parent = ass;
            trans2.localPosition = Vector3.zero;
            fxFly = trans2.GetComponent<ObjectParticle>();

            // The ship model stays hidden until the SHIP state.
            ship.gameObject.SetActiveRecursively(false);
        }        
    }

    void Update()
    {
        if (m_isAttacked)
            return;

        m_ElapsedTime += Time.deltaTime;

        // One quarter of this frame's capped travel, so the three trailing points together span
        // three quarters of a frame.
        float stepX = Instance.Speed_X * Time.deltaTime * 0.25f;
        float stepY = Instance.Speed_Y * Time.deltaTime * 0.25f;

        m_CheckPoints[0] = transform.localPosition;
        m_CheckPoints[1] = transform.localPosition - new Vector3(stepX, stepY); ;
        m_CheckPoints[2] = transform.localPosition - new Vector3(stepX + stepX, stepY + stepY);
        m_CheckPoints[3] = transform.localPosition - new Vector3(stepX + stepX + stepX, stepY + stepY + stepY);

        switch (m_State)
        {
            // Neither waiting state runs physics or moves the transform.
            case STATE.WAIT:
                return;
            case STATE.FRIGHTEN:
                return;

            // START's enter handler has already set the velocity, so this frame only moves on to
            // NORMAL and physics starts on the next frame.
            case STATE.START:
                SetState(STATE.NORMAL);
                break;
            case STATE.NORMAL:
            case STATE.ANGRY:
            case STATE.RAGE:
            case STATE.RAGE_ANGRY:
            case STATE.SHIP:
                // Rage builds steadily in every flying state.
                AddRage(Time.deltaTime * Rage_From_Timer);

                // Gravity acts on the raw velocity before the cap is applied.
                m_Speed_Y -= Gravity * Time.deltaTime;

                // Rising flight and flight below Bottom move at full capped speed; falling inside
                // the visible band moves at half speed.
                if (Speed_Y > 0.0f)
                {
                    m_PosX += Speed_X * Time.deltaTime;
                    m_PosY += Speed_Y * Time.deltaTime;
                }
                else if (PosY <= Bottom)
                {
                    m_PosX += Speed_X * Time.deltaTime;
                    m_PosY += Speed_Y * Time.deltaTime;
                }
                else
                {
                    m_PosX += (Speed_X * 0.5f) * Time.deltaTime;
                    m_PosY += (Speed_Y * 0.5f) * Time.deltaTime;
                }

                // On touching the floor, PosY is pinned exactly to the ground before OnBounce
                // reflects the vertical speed.
                if (m_InitPos.y + PosY <= Ground)
                {
                    m_PosY = Ground - m_InitPos.y;
                    OnBounce();
                }

                Vector3 zomPos = transform.localPosition;
                // The horizontal transform never follows PosX: it stays at the launch x plus the
                // kick offset.
                zomPos.x = m_InitPos.x + m_Delta_PosX;

                // Below Bottom the transform drops by the overshoot; above Top it rises by the
                // overshoot; in between it stays at launch height.
                if (m_PosY < Bottom)
                {
                    zomPos.y = m_InitPos.y + PosY - Bottom + m_Delta_PosY;
                }
                else if (m_PosY > Top + 23.0f)
                {
                    // More than 23 above Top while level or falling switches to the ship; the top
                    // indicator appears while it is hidden.
                    if (State != STATE.SHIP && Speed_Y <= 0.0f)
                    {
                        SetState(STATE.SHIP);
                    }
                    if( GUI_Game_Indicator.Instance.State == GUI_STATE.HIDE )
                        GUI_Game_Indicator.Instance.Show_FromTop();

                    zomPos.y = m_InitPos.y + PosY - Top + m_Delta_PosY;
                }
                else if (m_PosY > Top)
                {
                    zomPos.y = m_InitPos.y + PosY - Top + m_Delta_PosY;
                }
                else
                {
                    zomPos.y = m_InitPos.y + m_Delta_PosY;
                    // The indicator is hidden again once the zombie is back inside the band.
                    if (GUI_Game_Indicator.Instance.State == GUI_STATE.SHOW)
                    {
                        if( m_PosY <= Top + 4.0f )
                            GUI_Game_Indicator.Instance.Hide_Top();
                    }
                }
                
                transform.localPosition = zomPos;

                // Spring-back of the kick offset: velocity changes by 40 per second squared and
                // the clamp stops it at zero instead of overshooting. A push starting at 25 peaks
                // near 25²/80 ≈ 7.8 units, and the next frame's else branch then zeroes the
                // velocity.
                if (m_Delta_PosX > 0.0f)
                {
                    m_Delta_VeloX -= 40.0f * Time.deltaTime;
                    m_Delta_PosX = Mathf.Max(0.0f, m_Delta_PosX + m_Delta_VeloX * Time.deltaTime);
                }
                else if (m_Delta_PosX < 0.0f)
                {
                    m_Delta_VeloX += 40.0f * Time.deltaTime;
                    m_Delta_PosX = Mathf.Min(0.0f, m_Delta_PosX + m_Delta_VeloX * Time.deltaTime);
                }
                else
                {
                    m_Delta_VeloX = 0.0f;
                    m_Delta_PosX = 0.0f;
                }

                if (m_Delta_PosY > 0.0f)
                {
                    m_Delta_VeloY -= 40.0f * Time.deltaTime;
                    m_Delta_PosY = Mathf.Max(0.0f, m_Delta_PosY + m_Delta_VeloY * Time.deltaTime);
                }
                else if (m_Delta_PosY < 0.0f)
                {
                    m_Delta_VeloY += 40.0f * Time.deltaTime;
                    m_Delta_PosY = Mathf.Min(0.0f, m_Delta_PosY + m_Delta_VeloY * Time.deltaTime);
                }
                else
                {
                    m_Delta_VeloY = 0.0f;
                    m_Delta_PosY = 0.0f;
                }

                _UpdateDirection();

                // The distance and height readouts are refreshed every flying frame.
                GUI_Game_Distance.Number.SetNumber(Distance, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.BIG, true);
                GUI_Game_Height.Number.SetNumber(Height, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.BIG, true);

                // If either raw component is exactly zero, neither rage timer is checked this
                // frame.
                if (m_Speed_X == 0.0f || m_Speed_Y == 0.0f)
                {

                }
                else if (isRage && m_ElapsedTime > Rage_Mode_Time * m_PlusRage)
                {
                    SetState(STATE.NORMAL);
                }
                else if (State == STATE.RAGE_ANGRY && m_ElapsedTime > m_Timeout)
                {
                    SetState(STATE.RAGE);
                }
                break;
            case STATE.EATEN:
                return;
            case STATE.DEAD:
                return;
        }
    }

    /////////////////////////////////////

   
    public void Reset()
    {
        // Restores the launch position and zeroes all motion, the rage gauge and the offsets
        // before waiting again.
        transform.localPosition = m_InitPos;

        Score.Initialize(new SavedScore());

        m_PosX = 0.0f;
        m_PosY = 0.0f;
        m_Speed = 0.0f;
        m_Speed_X = 0.0f;
        m_Speed_Y = 0.0f;
        m_RageGauge = 0.0f;
        m_Delta_VeloX = 0.0f;
        m_Delta_VeloY = 0.0f;
        m_Delta_PosX = 0.0f;
        m_Delta_PosY = 0.0f;

        SetState(STATE.WAIT);
    }
    public void SetState(STATE state)
    {
        // A request for the current state does nothing; Explode uses INIT in between to force a
        // re-entry.
        if (state == m_State) return;

        // The leave handler runs while m_State still holds the old state; the timer is cleared
        // before the enter handler runs.
        _OnLeaveState(m_State, state);
        STATE from = m_State;
        m_State = state;
        m_ElapsedTime = 0.0f;
        _OnEnterState(from, state);
    }

    private void _OnEnterState(STATE from, STATE to)
    {
        // m_State already equals to here.
        switch (m_State)
        {
            case STATE.WAIT:
                m_Animation.Play("default");
                emotion.gameObject.active = false;
                fxSmoke.Enable(false);
                fxFly.Enable(false);
                break;
            case STATE.FRIGHTEN:
                Root.PlaySound("snd_zombie_surprise");
                emotion.gameObject.active = true;
                fxSmoke.Enable(false);
                fxFly.Enable(false);
                GUI_Game_Rage.Instance.Hide();
                break;

            case STATE.START:
                {
                    // Launch velocity from the gauges. At 45°, Power 1 and Pow 30, powerFactor = 3
                    // × 1 × 100 = 300, giving about 212 on each axis. The Abs calls always launch
                    // rightward and upward.
                    float degree = GUI_Game_GaugeAngle.Instance.Degree;

                    float powerFactor = (3.0f * GUI_Game_GaugePower.Instance.Power) * (DataHero.Pow+70);

                    m_Speed_X = Mathf.Abs(Mathf.Cos((degree / 180.0f) * Mathf.PI) * powerFactor);
                    m_Speed_Y = Mathf.Abs(Mathf.Sin((degree / 180.0f) * Mathf.PI) * powerFactor);
                    m_Speed = Mathf.Sqrt((m_Speed_X * m_Speed_X) + (m_Speed_Y * m_Speed_Y));

                    Root.PlaySound("snd_zombie_damage");
                    Root.PlaySound("snd_zombie_fly");
                    GUI_Game_Rage.Instance.Show();
                    GUI_Game_Rage.Instance.SetProgress(0.0f);
                    // The gauge restarts from zero, then gets an initial share: Power 1 with Rag
                    // 50 adds 0.4 + 0.2 = 0.6.
                    m_RageGauge = 0.0f;

                    AddRage((0.4f * GUI_Game_GaugePower.Instance.Power) + (0.004f * DataHero.Rag));
                    break;
                }
            case STATE.NORMAL:
                m_Animation.Play("hit2");
                emotion.gameObject.active = false;
                fxSmoke.Enable(false);
                fxFly.Enable(true);
                break;
            case STATE.ANGRY:
                Root.PlaySound("snd_zombie_angry");
                m_Animation.Play("hit4");
                fxSmoke.Enable(true);
                fxFly.Enable(false);
                _AddEnergy(Plus_Angry);
                break;
            case STATE.RAGE:
                // RAGE raises the model by 1.1 and RAGE_ANGRY lowers it by 0.9; each leave handler
                // undoes its own shift. The enlarged scale is shared by the two states, so it is
                // applied or removed only when moving to or from any other state.
                zombie.localPosition += new Vector3(0.0f, 1.1f, 0.0f);
                if( from != STATE.RAGE_ANGRY )
                    zombie.localScale *= 1.1f * m_PlusCon;

                m_Animation.Play("hit3");
                fxSmoke.Enable(true);
                fxFly.Enable(false);
                break;
            case STATE.RAGE_ANGRY:
                zombie.localPosition += new Vector3(0.0f, -0.9f, 0.0f);
                if( from != STATE.RAGE )
                    zombie.localScale *= 1.1f * m_PlusCon;

                m_Animation.Play("hit4");
                // m_Timeout holds this animation's length, compared against m_ElapsedTime in
                // Update.
                m_Timeout = m_Animation["hit4"].length;
                Root.PlaySound("snd_zombie_angry");
                fxSmoke.Enable(true);
                fxFly.Enable(false);
                _AddEnergy(Plus_Angry);
                break;

            case STATE.DEAD:
                _UpdateDirection();
                m_Animation.Play("hit1");
                fxSmoke.Enable(false);
                fxFly.Enable(false);
                // Final score: experience is a truncated tenth of the distance, so Distance 1234
                // gives 123.
                m_Score.Distance = Distance;
                m_Score.Exp = (int)(Distance * 0.1f);
                m_Score.Jewel = 0;
                break;

            case STATE.SHIP:
                zombie.gameObject.SetActiveRecursively(false);
                ship.gameObject.SetActiveRecursively(true);
                break;
            // Leaving EATEN shows the model again and calls AddRage(0) to redraw the gauge.
            case STATE.EATEN:
                zombie.gameObject.SetActiveRecursively(false);
                break;
        }
    }

    private void _OnLeaveState(STATE from, STATE to)
    {
        switch (from)
        {
            case STATE.FRIGHTEN:
                emotion.gameObject.active = false;
                break;
            case STATE.RAGE:
                zombie.localPosition -= new Vector3(0.0f, 1.1f, 0.0f);
                if( to != STATE.RAGE_ANGRY )
                    zombie.localScale /= 1.1f * m_PlusCon;
                break;
            case STATE.RAGE_ANGRY:
                zombie.localPosition += new Vector3(0.0f, 0.9f, 0.0f);
                if( to != STATE.RAGE )
                    zombie.localScale /= 1.1f * m_PlusCon;
                break;
            case STATE.SHIP:
                zombie.gameObject.SetActiveRecursively(true);
                ship.gameObject.SetActiveRecursively(false);
                break;
            case STATE.EATEN:
                zombie.gameObject.SetActiveRecursively(true);
                GUI_Game_Rage.Instance.Show();
                AddRage(0.0f);
                break;
        }
    }

    private void _AddEnergy(float energy2)
    {
        // Adds energy2 to the squared speed while keeping the current direction. The change goes
        // through _AddVelocity so the visual kick fires.
        float val_x = m_Speed_X / m_Speed;
        float val_y = m_Speed_Y / m_Speed;

        float new_speed = Mathf.Sqrt((m_Speed * m_Speed) + energy2);

        _AddVelocity(new_speed * val_x - m_Speed_X, new_speed * val_y - m_Speed_Y);
    }
    private void _AddEnergy(float energy2_x, float energy2_y)
    {
        // Per-axis version. The square root makes each resulting component non-negative: a
        // vertical speed of -30 with 48000 added becomes sqrt(900 + 48000) ≈ 221.
        float speed_x = Mathf.Sqrt((m_Speed_X * m_Speed_X) + energy2_x);
        float speed_y = Mathf.Sqrt((m_Speed_Y * m_Speed_Y) + energy2_y);

        _AddVelocity(speed_x - m_Speed_X, speed_y - m_Speed_Y);
    }
    private void _AddVelocity(float total)
    {
        // Splits a scalar change along the current direction of travel.
        float val_x = m_Speed_X / m_Speed;
        float val_y = m_Speed_Y / m_Speed;

        _AddVelocity(total * val_x, total * val_y);
    }
    private void _AddVelocity(float x, float y)
    {
        m_Speed_X += x;
        m_Speed_Y += y;
        // Keeps m_Speed consistent with the components, as every caller relies on it.
        m_Speed = Mathf.Sqrt((m_Speed_X * m_Speed_X) + (m_Speed_Y * m_Speed_Y));

        float div = Mathf.Sqrt((x * x) + (y * y));
        float val_x = x / div;
        float val_y = y / div;

        if (x != 0.0f)
        {
            // The kick starts at 25 units per second in the push direction, and the offset is
            // nudged 0.01 off zero. This makes Update's spring branch run instead of the branch
            // that zeroes the offset.
            m_Delta_VeloX = 25.0f * val_x;
            m_Delta_PosX = x > 0.0f ? m_Delta_PosX + 0.01f : m_Delta_PosX - 0.01f;
        }
        if (y != 0.0f)
        {
            m_Delta_VeloY = 25.0f * val_y;
            m_Delta_PosY = y > 0.0f ? m_Delta_PosY + 0.01f : m_Delta_PosY - 0.01f;
        }
    }

    //////////////////////////////////

    private void _UpdateDirection()
    {
        // Uses capped speeds; the normalized direction points the smoke opposite to travel.
        float len = Mathf.Sqrt((Speed_X * Speed_X) + (Speed_Y * Speed_Y));
        if (len > 0.0f)
        {
            fxFly.SetSmokeDir(-Speed_X / len, -Speed_Y / len, 0.0f);
            fxSmoke.SetSmokeDir(-Speed_X / len, -Speed_Y / len, 0.0f);
            // Tilt is 75° times the sine of the climb angle: 75° going straight up, 0° when level,
            // -75° straight down.
            transform.localRotation = Quaternion.AngleAxis(75.0f * Speed_Y / len, Vector3.forward);
        }
        else
        {
            transform.localRotation = Quaternion.AngleAxis(0.0f, Vector3.forward);
        }
    }

    //////////////////////////////////
    // Rage Interface
    public void AddRage(float val)
    {
        // A full gauge stays at exactly 1 and triggers only once, when it is first filled; Explode
        // and entering START empty it. In RAGE_ANGRY and SHIP a full gauge gives an energy boost
        // instead of a state change, and in FRIGHTEN it stays full with no effect.
        if (m_RageGauge != 1.0f)
        {
            m_RageGauge = Mathf.Min(1.0f, m_RageGauge + val);

            if (m_RageGauge >= 1.0f)
            {
                switch (State)
                {
                    case STATE.RAGE:
                        SetState(STATE.RAGE_ANGRY);
                        break;
                    case STATE.RAGE_ANGRY:
                    case STATE.SHIP:
                        Root.PlaySound("snd_zombie_angry");
                        _AddEnergy(Plus_Angry);
                        break;

                    case STATE.FRIGHTEN:
                        break;
                    default:
                        SetState(STATE.ANGRY);
                        break;
                }
            }
        }

        GUI_Game_Rage.Instance.GrowProgress(m_RageGauge);
    }

    //////////////////////////////////
    // Touche Interface
    public void Explode()
    {
        if (State == STATE.DEAD)
            return;
        
        // The ship keeps its state. Since SetState ignores the current state, RAGE_ANGRY is
        // re-entered through INIT so its enter handler runs again: new timeout, sound and
        // Plus_Angry boost, with the offsets and scale rebalanced by the leave handler.
        if( State != STATE.SHIP )
        {
            if( State == STATE.RAGE )
                SetState(STATE.RAGE_ANGRY);
            else if( State == STATE.RAGE_ANGRY )
            {
                SetState(STATE.INIT);
                SetState(STATE.RAGE_ANGRY);
            }
            else
                SetState(STATE.RAGE);
        }

        if (Camera_Main.Instance.State != Camera_Main.STATE.INIT)
            Camera_Main.Instance.SetState( Camera_Main.STATE.ZOOM_OUT );

        int cnt_mimic = 0;
        // Dead() is called on every super mimic within 16 × m_PlusRage, using a squared-distance
        // comparison.
        foreach (ObjectSuperMimic sm in ObjectSuperMimic.ToArray())
        {
            float disX = sm.transform.position.x - transform.localPosition.x;
            float disY = sm.transform.position.y - transform.localPosition.y;
            float range = 16.0f * m_PlusRage;
            if (disX * disX + disY * disY < range * range)
            {
                if (sm.Dead())
                    cnt_mimic++;
            }
        }

        // Emptying the gauge lets rage build toward the next trigger.
        m_RageGauge = 0.0f;
        Root.PlaySound("snd_zombie_rage");
        explosion.Play();
        _AddEnergy(Plus_Explosion * m_PlusPower);

        GUI_Game_Rage.Instance.GrowProgress(m_RageGauge);
    }
    public void OnCoin(int cnt)
    {
        // Saved money is capped at 100,000,000; the per-run score is not capped.
        Score.Money += cnt;
        DataHero.Data.Money = Mathf.Min(DataHero.Data.Money + cnt, 100000000);
        GUI_Game_Money.Number.SetNumber(Score.Money, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.BIG, false);
        AddRage(Rage_From_Coin * cnt);
    }
    public void OnPower(int cnt)
    {
        AddRage(m_PlusRage * Rage_From_Power * cnt);
    }
    public void OnBird(int cnt)
    {
        if (State != STATE.SHIP)
        {
            // Unit direction of travel, rotated in the branches below.
            float val_x = m_Speed_X / m_Speed;
            float val_y = m_Speed_Y / m_Speed;

            float after_x, after_y;

            // Steep climbs barely change; level flight is turned 5 degrees upward, and steep dives
            // 15 degrees.
            if (val_y >= 0.7f)
            {
                // A val_y of 0.7 corresponds to a climb of about 44°.
                after_x = val_x * 0.999f;
                after_y = val_y * 0.999f;
            }
            else if (val_y >= -0.7f)
            {
                // A positive rotation turns rightward travel upward: level flight (1, 0) becomes
                // about (0.996, 0.087).
                after_x = cos05 * val_x - sin05 * val_y;
                after_y = sin05 * val_x + cos05 * val_y;
            }
            else
            {
                after_x = cos15 * val_x - sin15 * val_y;
                after_y = sin15 * val_x + cos15 * val_y;
            }

            // Keeps the old speed along the new direction.
            m_Speed_X = after_x * m_Speed;
            m_Speed_Y = after_y * m_Speed;

            // Stops the horizontal component from going below the small value |after_x − val_x|,
            // so it is non-negative.
            m_Speed_X = Mathf.Max(Mathf.Abs(after_x - val_x), m_Speed_X);
            // The difference of two unit vectors is at most 2 long, so this barely changes speed;
            // it mainly triggers the visual kick.
            _AddVelocity(after_x - val_x, after_y - val_y);
        }

        AddRage(m_PlusRage * Rage_From_Bird * cnt);
    }
    public void OnMimic()
    {
        // The state drops to NORMAL first, so the bounce factor below never gets the rage bonus.
        if (isRage || State == STATE.SHIP)
            SetState(STATE.NORMAL);
        
        // Only a falling zombie is reflected upward; a rising one keeps its direction and gets
        // just the push.
        if (m_Speed_Y < 0.0f)
        {
            m_Speed_X *= _GetBounceFactor(m_Speed_X);
            m_Speed_Y *= -_GetBounceFactor(m_Speed_Y);

            m_Speed = Mathf.Sqrt((m_Speed_X * m_Speed_X) + (m_Speed_Y * m_Speed_Y));
        }

        _AddEnergy(Push_Mimic);
        AddRage(m_PlusRage * Rage_From_Mimic);
    }
    public void OnSuperMimic()
    {
        AddRage(m_PlusRage * Rage_From_SuperMimic);
        if (State == STATE.SHIP)
        {
        }
        else if (isRage)
        {
            _AddEnergy(Push_SuperMimic);
            SetState(STATE.NORMAL);
        }
        else
        {
            spark.Play();
            _AddVelocity(-m_Speed_X * 0.5f, -m_Speed_Y * 0.5f);
        }
    }
    /// <summary>
    /// Leaves the zombie one unit below launch height and redirects the damped speed along the worm
    /// gauge angle, rightward and upward. SetState(NORMAL) runs before the bounce factor, so rage
    /// never raises it here.
    /// </summary>
    public void OnEater()
    {
        Root.PlaySound("snd_zombie_damage");
        spark.Play();

        m_PosY = -1;
        SetState(STATE.NORMAL);
        float degree = GUI_Game_WormAngle.Instance.Degree;

        m_Speed *= _GetBounceFactor(m_Speed);
        m_Speed_X = Mathf.Abs(Mathf.Cos((degree / 180.0f) * Mathf.PI) * m_Speed);
        m_Speed_Y = Mathf.Abs(Mathf.Sin((degree / 180.0f) * Mathf.PI) * m_Speed);

        _AddEnergy(Push_Eater);
    }

    private float _GetBounceFactor(float val)
    {
        float ret = 0.0f;

        if (isRage)
        {
            // Kept fraction of speed: 0.85 at zero speed, 0.525 at 25, 0.33 at 100. Faster impacts
            // lose a larger share, and rage adds 0.1.
            ret = 0.3f + 65.0f / ((Mathf.Abs(4.0f * val)) + 100);
        }
        else
        {
            ret = 0.2f + 65.0f / ((Mathf.Abs(4.0f * val)) + 100);
        }

        return ret;
    }

    public void OnBounce()
    {
        // Any kick in progress is cancelled on contact.
        m_Delta_VeloX = 0.0f;
        m_Delta_VeloY = 0.0f;
        m_Delta_PosX = 0.0f;
        m_Delta_PosY = 0.0f;

        m_Speed_X *= _GetBounceFactor(m_Speed_X);
        m_Speed_Y *= -_GetBounceFactor(m_Speed_Y);

        // A ship landing explodes without changing state (emptying the gauge and boosting), then
        // enters RAGE, restoring the zombie model, with the gauge at 0.9. That is below 1, so no
        // trigger fires.
        if (State == STATE.SHIP)
        {
            Explode();
            SetState(STATE.RAGE);
            AddRage(0.9f);
        }
        else if (Mathf.Abs(m_Speed_Y) <= 8.0f)
        {
            m_Speed_X = 0;
            m_Speed_Y = 0;
            SetState(ObjectZombie.STATE.DEAD);
        }
        else
        {
            Root.PlaySound("snd_zombie_bounce");

            // m_Speed still holds the speed from before the bounce here, because it is recomputed
            // only afterwards.
            if (m_Speed > 40.0f)
                AddRage(m_PlusRage * Rage_From_Bounce);
        }
        m_Speed = Mathf.Sqrt((m_Speed_X * m_Speed_X) + (m_Speed_Y * m_Speed_Y));
    }

    public void ToBeAttacked(bool val)
    {
        // True freezes Update; false releases the zombie with a boost.
        m_isAttacked = val;
        if (val)
        {
            Root.PlaySound("snd_zombie_surprise");
            emotion.gameObject.active = true;
            GUI_Game_Rage.Instance.Hide();
        }
        else
        {
            Root.PlaySound("snd_zombie_fly");
            spark.Play();
            emotion.gameObject.active = false;

            AddRage(m_PlusRage * Rage_From_Worm);

            // Vertical speed is damped and forced upward before the push; -50 becomes about 20.8,
            // then sqrt(20.8² + 48000) ≈ 220.
            m_Speed_Y *= _GetBounceFactor(m_Speed_Y);
            m_Speed_Y = Mathf.Abs(m_Speed_Y);

            _AddEnergy(Push_Warm, Push_Warm);
            GUI_Game_Rage.Instance.Show();
        }
    }
}
