/*
 * Plays a dimension-by-dimension sprite sheet once, then fades it out. SHOW steps the texture
 * offset frame by frame, HIDING ramps every material's alpha from 1 to 0 over show_time, and HIDE
 * disables the renderer. Play restarts the sequence from any state and can skip the first frames.
 */
using UnityEngine;

public class ObjectSprite : MonoBehaviour
{
    public enum STATE
    {
        SHOW = 0,
        HIDING,
        HIDE,
    }
    public Transform sprite;
    public int dimension = 2;
    public float show_time = 0.5f;
    STATE m_State;

    int m_OffsetIndex;
    float m_ElapsedTime;

    float m_Speed;
	float m_MaxIndex;

    void Start ()
    {
		// Frames per second chosen so the whole sheet plays in show_time; dimension 2 and
		// show_time 0.5 give 4 frames at 8 per second. The texture scale shows one cell.
		m_Speed = dimension * dimension / show_time;
		m_MaxIndex = dimension * dimension;
        sprite.renderer.material.mainTextureScale = new Vector2(1f / dimension, 1f / dimension);
        // m_State starts as SHOW, its default, so this switches to HIDE and keeps the renderer off
        // until Play.
        SetState(STATE.HIDE);
	}

    void Update()
    {
        m_ElapsedTime += Time.deltaTime;
        switch (m_State)
        {
            case STATE.SHOW:
                {
                    // offset skips frames at the start. The sheet ends once the index reaches
                    // dimension squared.
                    int index = (int)(m_Speed * m_ElapsedTime) + m_OffsetIndex;
                    if (index >= m_MaxIndex)
                    {
                        // Past the last frame, the offset is set to ((d-1)/d, (d-1)/d), for
                        // example (0.5, 0.5) for dimension 2, and the fade begins.
                        float x = (float)(dimension - 1) / (float)dimension;
                        SetState(STATE.HIDING);
                        sprite.renderer.material.mainTextureOffset = new Vector2(x, x);
                    }
                    else
                    {
                        // Column comes from index mod dimension, and the row from integer index /
                        // dimension counted down from the top. Dimension 2 and index 2 give offset
                        // (0, 0.5).
                        float x = ((float)index % dimension) / dimension;
                        float y = (float)(dimension - index / dimension) / dimension;
                        sprite.renderer.material.mainTextureOffset = new Vector2(x, y);
                    }
                }
                break;
            case STATE.HIDING:
                {
                    for (int n = 0; n < sprite.renderer.materials.Length; n++)
                    {
                        var color = sprite.renderer.materials[n].color;
                        // Alpha falls linearly over this state's time and is floored at 0; 0.25 s
                        // into a 0.5 s fade gives 0.5.
                        color.a = Mathf.Max(1f - m_ElapsedTime / show_time, 0f);
                        sprite.renderer.materials[n].color = color;
                    }

                    if (m_ElapsedTime > show_time)
                    {
                        SetState(STATE.HIDE);
                    }
                }
                break;
            case STATE.HIDE:
                break;
        }
    }

    public void Play()
    {
        Play(0);
    }
    public void Play(int offset)
    {
        m_OffsetIndex = offset;

        // Replaying while in SHOW passes through HIDE, so SHOW's enter step and the zeroed timer
        // run again. From HIDING or HIDE, SetState(SHOW) already changes state.
        switch (m_State)
        {
            case STATE.SHOW:
                SetState(STATE.HIDE);
                SetState(STATE.SHOW);
                break;
            default:
                SetState(STATE.SHOW);
                break;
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
        switch (m_State)
        {
            case STATE.SHOW:
                {
                    sprite.renderer.enabled = true;
                    for (int n = 0; n<sprite.renderer.materials.Length; n++)
                    {
                        var color = sprite.renderer.materials[n].color;
                        color.a = 1f;
                        sprite.renderer.materials[n].color = color;
                    }
                }
                break;
            case STATE.HIDING:
                break;
            case STATE.HIDE:
                sprite.renderer.enabled = false;
                break;
        }
    }
    void _OnLeaveState(STATE from, STATE to)
    {
        switch (m_State)
        {
            case STATE.SHOW:
                break;
        }
    }
}
