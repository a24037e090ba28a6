/*
 * Shows a bold yellow line across the lower part of the screen giving the number of stat points
 * left, and blinks it while any remain. Update recomputes the count from DataHero.Data and the
 * GUI_Stat_* values each frame while the panel is shown, and sets the panel's alpha for the blink.
 */
using UnityEngine;
using Arch;

public class WinRemainStat : WinBase
{
    private static WinRemainStat ms_Instance = null;
    public static WinRemainStat Instance { get { return ms_Instance; } }
    
    private Rect mRectFrame;

    private GUIStyle m_StyleTitle = new GUIStyle();

    float m_ElapsedTime = 0.0f;

    private string mDesc = string.Empty;

    /* ............................................................................... */
    public override void OnShowing()
    {
        m_ElapsedTime = .0f;
    }
    public override void OnShow() { }
    public override void OnHide() { }
    public override void OnHiding() { }

    public override void Callback(int id)
    {
        GUI.Label(mRectFrame, mDesc, m_StyleTitle);
    }

    /* ............................................................................... */
    private void OnEnable()
    {
        ms_Instance = this;
    }
    private void OnDisable()
    {
    }

    /* ............................................................................... */
    private void Start()
    {
        m_StyleTitle.normal.textColor = new Color(1.0f, 1.0f, 0);
        m_StyleTitle.fontSize = 20;
        m_StyleTitle.fontStyle = FontStyle.Bold;
        m_StyleTitle.alignment = TextAnchor.MiddleCenter;

        // The row is 30 pixels high at 232/320 of the screen height, e.g. y 435 on a 600-high
        // screen.
        mRectFrame = new Rect(
            .0f,
            Screen.height * 232.0f / 320.0f,
            Screen.width,
            30.0f);

        _Init(false);
    }

    private void Update()
    {
        if (IsShow())
        {
            // Only the amount by which a GUI_Stat_*.Value exceeds the matching Data field is
            // subtracted, and a lower Value subtracts nothing. Example: Stat 5 with Pow 10 vs 12,
            // Con 8 vs 8 and Rag 7 vs 5 gives total 27, sum 25 and stat 3.
            int total = Mathf.Max(DataHero.Data.Pow, GUI_Stat_POW.Value) + Mathf.Max(DataHero.Data.Con, GUI_Stat_CON.Value) + Mathf.Max(DataHero.Data.Rag, GUI_Stat_RAG.Value);
            int sum = DataHero.Data.Pow + DataHero.Data.Con + DataHero.Data.Rag;

            int stat = DataHero.Data.Stat - total + sum;

            mDesc = "You have " + stat.ToString() + " stat points...";

            mRectFrame.y = Screen.height * 232.0f / 320.0f;

            if (stat > 0)
            {
                m_ElapsedTime += Time.deltaTime;

                // A 0.5-second cycle: visible for the first 0.35 s, hidden until 0.5 s, then the
                // timer restarts; OnShowing resets it so each show starts visible.
                if (m_ElapsedTime < 0.35f)
                {
                    SetAlpha(1.0f);
                }
                else if (m_ElapsedTime < 0.5f)
                {
                    SetAlpha(0);
                }
                else
                {
                    m_ElapsedTime = .0f;
                }
            }
        }
    }
}
