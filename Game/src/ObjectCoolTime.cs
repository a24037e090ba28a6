/*
 * Draws a progress value from 0 to 1 as an area filled in eight steps of 0.125. The area is built
 * from three rect and four clip renderers that are enabled, moved and scaled per step. SetProgress
 * jumps straight to a value, while GrowProgress sets a target that Update approaches each frame
 * through m_TempValue. Within each step one piece's size is linear in the value, and the pieces
 * meet at the step boundaries so the picture changes without jumps.
 */
using UnityEngine;

public class ObjectCoolTime : MonoBehaviour
{
    public MeshRenderer rect1;
    public MeshRenderer rect2;
    public MeshRenderer rect3;

    public MeshRenderer clip1;
    public MeshRenderer clip2;
    public MeshRenderer clip3;
    public MeshRenderer clip4;

    private bool isGrow;

    private float width;
    private float height;
    /// <summary>
    /// Both start at 1, so a first GrowProgress animates down from full.
    /// </summary>
    private float m_Value = 1;
    private float m_TempValue = 1;

    public float Value { get { return m_Value; } }

    private void Start()
    {
        width = Screen.width;
        height = Screen.height;
    }

    private void Update()
    {
        if (isGrow)
        {
            // Speed per second is three times the remaining gap but at least 0.2. A gap of 0.5
            // moves at 1.5 per second at first and slows as it closes; the 0.2 floor lets it
            // finish.
            float deltaVal = Mathf.Max(0.2f, 3f * Mathf.Abs(m_Value - m_TempValue)) * Time.deltaTime;

            // Min and Max stop exactly on the target, so the equality test below is reached and
            // ends the animation.
            if (m_Value >= m_TempValue) m_TempValue = Mathf.Min(m_Value, m_TempValue + deltaVal);
            else m_TempValue = Mathf.Max(m_Value, m_TempValue - deltaVal);

            if (m_TempValue == m_Value) isGrow = false;

            _UpdateProgress(m_TempValue);
        }
    }

    public void SetProgress( float value )
    {
        // Clamps to 0..1 and sets both values, so no animation follows.
        m_Value = m_TempValue = Mathf.Max(0, Mathf.Min(value, 1.0f));
        isGrow = false;
        _UpdateProgress(m_Value);
    }

    public void GrowProgress( float value )
    {
        m_Value = Mathf.Max(0, Mathf.Min(value, 1.0f));

        // A full target is drawn at once; anything lower animates from the current m_TempValue.
        if (m_Value < 1)
        {
            isGrow = true;
            _UpdateProgress(m_TempValue);
        }
        else
        {
            isGrow = false;
            _UpdateProgress(m_Value);
        }
    }

    private void _UpdateProgress(float val)
    {
        // Single-argument Mathf.Min returns val unchanged, so only the lower clamp applies here;
        // values of 1 or more land in the final else branch.
        float value = Mathf.Max(0.0f, Mathf.Min(val));

        if (value == 0)
        {
            rect1.enabled = false;
            rect2.enabled = false;
            rect3.enabled = false;

            clip1.enabled = false;
            clip2.enabled = false;
            clip3.enabled = false;
            clip4.enabled = false;
        }

        else if (value <= 0.125f)
        {
            // First step: clip3 grows from x 0 toward negative x in the upper half; at 0.125 it is
            // 240 wide, centred at -12.
            rect1.enabled = false;
            rect2.enabled = false;
            rect3.enabled = false;

            clip1.enabled = false;
            clip2.enabled = false;
            clip3.enabled = true;
            clip4.enabled = false;


            clip3.transform.localPosition = new Vector3(-96.0f * value, 8, 0);
            clip3.transform.localScale = new Vector3(1920.0f * value, 160, 1);
        }

        else if (value <= 0.25f)
        {
            rect1.enabled = true;
            rect2.enabled = false;
            rect3.enabled = false;
                                        
            clip1.enabled = false;      
            clip2.enabled = false;      
            clip3.enabled = true;       
            clip4.enabled = false;      
                                        

            // rect1 grows down from y 16 while clip3 shrinks toward y 0, and their heights always
            // sum to 160. Example: at 0.2, input is 0.075, so rect1 is 96 high at y 11.2 and clip3
            // is 64 high at y 3.2.
            float input = value - 0.125f;
            float clip_input = 0.25f - value;
            rect1.transform.localPosition = new Vector3(-12.0f, 16.0f * (1 - 4 * input), 0);
            rect1.transform.localScale = new Vector3(240.0f, 1280 * input, 1);

            clip3.transform.localPosition = new Vector3(-12, 16.0f * 4 * clip_input, 0);
            clip3.transform.localScale = new Vector3(240.0f, 1280 * clip_input, 1);
        }

        else if (value <= 0.375f)
        {
            rect1.enabled = true;
            rect2.enabled = false;
            rect3.enabled = false;
                                   
            clip1.enabled = false; 
            clip2.enabled = false; 
            clip3.enabled = false; 
            clip4.enabled = true;  
                                    
            // The upper-left quarter is now fixed; clip4 grows downward from y 0 in the lower-left
            // quarter.
            float input = value - 0.25f;
            rect1.transform.localPosition = new Vector3(-12, 8, 0);
            rect1.transform.localScale = new Vector3(240.0f, 160, 1);

            clip4.transform.localPosition = new Vector3(-12, -16.0f * 4 * input, 0);
            clip4.transform.localScale = new Vector3(240.0f, 1280 * input, 1);
        }

        else if (value <= 0.5f)
        {
            rect1.enabled = true;
            rect2.enabled = true;
            rect3.enabled = false;
                                        
            clip1.enabled = false;      
            clip2.enabled = false;      
            clip3.enabled = false;      
            clip4.enabled = true;
                    

            // rect2 grows from x -24 toward 0 across the lower-left quarter while clip4 shrinks
            // toward x 0, their widths summing to 240.
            float input = value - 0.375f;
            float clip_input = 0.5f - value;
            rect1.transform.localPosition = new Vector3(-12, 8, 0);
            rect1.transform.localScale = new Vector3(240, 160, 1);

            rect2.transform.localPosition = new Vector3(-24.0f * (1 - 4 * input), -8, 0);
            rect2.transform.localScale = new Vector3(1920.0f * input, 160, 1);

            clip4.transform.localPosition = new Vector3(-96.0f * clip_input, -8, 0);
            clip4.transform.localScale = new Vector3(1920.0f * clip_input, 160, 1);
        }

        else if (value <= 0.625f)
        {
            rect1.enabled = true;
            rect2.enabled = false;
            rect3.enabled = false;
                                   
            clip1.enabled = true;  
            clip2.enabled = false; 
            clip3.enabled = false; 
            clip4.enabled = false; 
                    
            // rect1 now covers the whole left half at 240 by 320; clip1 grows from x 0 toward
            // positive x in the lower half.
            float input = value - 0.5f;
            rect1.transform.localPosition = new Vector3(-12, 0, 0);
            rect1.transform.localScale = new Vector3(240, 320, 1);

            clip1.transform.localPosition = new Vector3(96.0f * input, -8, 0);
            clip1.transform.localScale = new Vector3(1920.0f * input, 160, 1);
        }

        else if (value <= 0.75f)
        {
            rect1.enabled = true;
            rect2.enabled = true;
            rect3.enabled = false;
                                   
            clip1.enabled = true;  
            clip2.enabled = false; 
            clip3.enabled = false; 
            clip4.enabled = false; 
                    
            // rect2 grows up from y -16 in the lower-right quarter while clip1 shrinks toward y 0.
            float input = value - 0.625f;
            float clip_input = 0.75f - value;
            rect1.transform.localPosition = new Vector3(-12, 0, 0);
            rect1.transform.localScale = new Vector3(240, 320, 1);

            rect2.transform.localPosition = new Vector3(12, -16.0f * (1 - 4 * input), 0);
            rect2.transform.localScale = new Vector3(240, 1280 * input, 1);

            clip1.transform.localPosition = new Vector3(12, -16.0f * 4 * clip_input, 0);
            clip1.transform.localScale = new Vector3(240, 1280 * clip_input, 1);
        }

        else if (value <= 0.875f)
        {
            rect1.enabled = true;
            rect2.enabled = true;
            rect3.enabled = false;
                                    
            clip1.enabled = false;  
            clip2.enabled = true;   
            clip3.enabled = false;  
            clip4.enabled = false;  
                    
            // The lower-right quarter is fixed; clip2 grows upward from y 0 in the upper-right
            // quarter.
            float input = value - 0.75f;
            rect1.transform.localPosition = new Vector3(-12, 0, 0);
            rect1.transform.localScale = new Vector3(240, 320, 1);

            rect2.transform.localPosition = new Vector3(12, -8, 0);
            rect2.transform.localScale = new Vector3(240.0f, 160, 1);

            clip2.transform.localPosition = new Vector3(12, 16.0f * 4 * input, 0);
            clip2.transform.localScale = new Vector3(240.0f, 1280 * input, 1);
        }

        else if (value < 1.0f)
        {
            rect1.enabled = true;
            rect2.enabled = true;
            rect3.enabled = true;

            clip1.enabled = false;
            clip2.enabled = true;
            clip3.enabled = false;
            clip4.enabled = false;

            // rect3 grows from x 24 toward 0, closing the last quarter, while clip2 shrinks to x
            // 0.
            float input = value - 0.875f;
            float clip_input = 1.0f - value;
            rect1.transform.localPosition = new Vector3(-12, 0, 0);
            rect1.transform.localScale = new Vector3(240, 320, 1);

            rect2.transform.localPosition = new Vector3(12, -8, 0);
            rect2.transform.localScale = new Vector3(240, 160, 1);

            rect3.transform.localPosition = new Vector3(24.0f * (1 - 4 * input), 8, 0);
            rect3.transform.localScale = new Vector3(1920.0f * input, 160, 1);

            clip2.transform.localPosition = new Vector3(96.0f * clip_input, 8, 0);
            clip2.transform.localScale = new Vector3(1920.0f * clip_input, 160, 1);
        }

        else
        {
            // A value of 1 or more shows a single 480 by 320 rect1 at the origin in place of the
            // pieces.
            rect1.enabled = true;
            rect2.enabled = false;
            rect3.enabled = false;
            clip1.enabled = false;
            clip2.enabled = false;
            clip3.enabled = false;
            clip4.enabled = false;

            rect1.transform.localPosition = new Vector3(0, 0, 0);
            rect1.transform.localScale = new Vector3(480.0f, 320, 1);
        }
    }
}
