/*
 * A swinging angle gauge. While the panel is in SHOW and running, Update wraps m_ElapsedTime into
 * one period of m_Timeout and maps it to 0–180 degrees, and _UpdateDegree folds that into an
 * out-and-back sweep of 0 to 90 and back to 0 on the angle transform. The fade states drive the
 * indicator material's alpha from the same timer. SetTarget places the gauge relative to an
 * ObjectEater. A press freezes the swing, and a successful release puts that target into SPIT and
 * hides the gauge.
 */
using UnityEngine;

// GUI_Game_WormAngle
public class GUI_Game_WormAngle : GUIBase
{
    static private GUI_Game_WormAngle ms_Instance = null;
    static public GUI_Game_WormAngle Instance { get { return ms_Instance; } }

    /// <summary>
    /// Reports how far the raw sweep value is from 90. For example, m_Degree 30 and m_Degree 150
    /// both give 60, and 90 gives 0.
    /// </summary>
    public float Degree { get { return Mathf.Abs(90.0f - m_Degree); } }

    override protected void OnInit()
    {
    }

    override public void OnDragStart()
    {
    }

    override public void OnDragEnd()
    {
    }

	public override void OnDragEnter(GUI_DragBox box)
    {
    }

	public override void OnDragLeave(GUI_DragBox box)
    {
    }

	public override void OnDragReceive(GUI_DragBox box)
    {
    }

	override protected void OnShowing()
	{
        m_ElapsedTime = 0.0f;
        m_Run = false;

        m_Degree = 0.0f;

        // Draws the pointer at 0 before the fade-in, so it does not show a leftover angle from the
        // last stop.
        _UpdateDegree(m_Degree);
    }

	override protected void OnShow()
	{
        m_Run = true;


        // Sets alpha to 1 on entering SHOW, because the FADE_IN branch only reaches 1 after a full
        // second on the timer.
        Material material = indicator.renderer.material;
        Color color = material.GetColor("_Color");
        color.a = 1.0f;
        material.SetColor("_Color", color);

    }

	override protected void OnHiding()
	{
    }

	override protected void OnHide()
	{
        m_Target = null;
    }

	override protected void OnMouseEnter()
	{
    }

	override protected void OnMouseLeave()
	{
    }

	override protected void OnClicking( float x, float y )
	{
        // Only the first press while the gauge is running stops it and plays the sound. Later
        // presses find IsStop true and do nothing.
        if(!IsStop)
        {
            Stop();
            Root.PlaySound("snd_angle_click");
        }

    }

	override protected void OnClickMove( float x, float y )
	{
    }

	override protected void OnClick( bool success )
	{
        if(success)
        {
            // Needs SetTarget to have run since the last hide, because OnHide and OnDisable both
            // set m_Target to null.
            m_Target.SetState(ObjectEater.STATE.SPIT);
            Hide();
        }
    }


    // Unity Messages
    void OnEnable()
	{
        ms_Instance = this;
        Install(1000.0f, 1000.0f, 0.1f, 0.1f, 16.0f);
        m_InitPos = transform.localPosition;
    }

	void OnDisable()
	{
        m_Target = null;

		UnInstall();
	}

	void Start()
	{
        // The period grows with Con. For example, Con 10 gives m_Timeout 0.6 s and m_Speed about
        // 1.667, so a full 0 to 180 sweep takes 0.6 s. The loop below assumes m_Timeout is
        // positive.
        m_Timeout = 0.50f + 0.01f * DataHero.Con;
        m_Speed = 1.0f / m_Timeout;
	}

	void Update()
	{
        m_ElapsedTime += Time.deltaTime;

        switch (State)
        {
            case GUI_STATE.SHOW:
                if (m_Run)
                {
                    // A loop is used rather than one subtraction so that a long frame covering
                    // several periods still lands in one period. m_ElapsedTime keeps growing in
                    // every state, and OnShowing resets it to zero.
                    while (m_ElapsedTime > m_Timeout)
                        m_ElapsedTime -= m_Timeout;
                    
                    // For example, with m_Timeout 0.6 and a wrapped time of 0.3, this gives 180 ×
                    // 0.3 × 1.667 = 90, the middle of the sweep.
                    m_Degree = 180.0f * m_ElapsedTime * m_Speed;

                    _UpdateDegree(m_Degree);
                }
                break;
            case GUI_STATE.FADE_IN:
                {
                    Material material = indicator.renderer.material;
                    Color color = material.GetColor("_Color");
                    color.a = Mathf.Min(1.0f, m_ElapsedTime);
                    material.SetColor("_Color", color);
                }
                break;
            case GUI_STATE.FADE_OUT:
                {
                    Material material = indicator.renderer.material;
                    Color color = material.GetColor("_Color");
                    color.a = Mathf.Max(0.0f, 1.0f - m_ElapsedTime);
                    material.SetColor("_Color", color);
                }
                break;
            default:
                break;
        }
    }

    void _UpdateDegree(float val)
    {
        // Folds the second half back down, so 120 becomes 60 and the pointer swings out and back
        // within 0–90.
        if(val > 90.0f)
            val = 180.0f - val;

        // Rotates about negative Z, so a rising value turns the pointer the opposite way to a
        // rotation about +Z.
        angle.localRotation = Quaternion.AngleAxis( val, -Vector3.forward );
    }

    public void Stop()
    {
        m_Run = false;
    }

    public bool IsStop { get { return !m_Run; } }

    public void SetTarget( ObjectEater obj )
    {
        m_Target = obj;

        // x is the target's offset from the zombie's ViewX, and y is how far the target sits above
        // its InitPos. Both are added one-to-one to the position stored at enable, so the gauge
        // follows the target.
        float x = m_Target.transform.position.x - ObjectZombie.Instance.ViewX;
        float y = m_Target.transform.position.y - m_Target.InitPos.y;

        Vector3 p = m_InitPos;
        p.x += x * 1.0f;
        p.y += y * 1.0f;
        transform.localPosition = p;

        Install(1000.0f, 1000.0f, 0.1f, 0.1f, 16.0f);
    }

    // variables
    public Transform angle;
    public Transform indicator;
    Vector3 m_InitPos;

    ObjectEater m_Target;
    float m_ElapsedTime;
    float m_Timeout;
    float m_Speed;
    bool m_Run;

    float m_Degree;
}
