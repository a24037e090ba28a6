/*
 * Fill bar that can jump to a value or ease toward it. SetProgress sets both values at once, while
 * GrowProgress moves only the target and lets Update step the shown value until they match.
 * _UpdateProgress turns the shown value into scale, position and texture crop.
 */
using UnityEngine;

public class ObjectProgress : MonoBehaviour
{
	public Transform progress;
    public Transform tongue;

	bool isInit = false;
	bool isGrow = false;
	Vector3 init_pos = Vector3.zero;
	float width;
	float height;

    float m_Value = 1f;
    float m_TempValue = 1f;

	void OnEnable()
	{
		if (!isInit && progress != null)
		{
			isInit = true;
			width = progress.localScale.x;
			height = progress.localScale.y;
			init_pos = progress.localPosition;
		}
	}

    void Update()
    {
        if (isGrow)
        {
            // The step rate is three times the remaining gap per second, with a floor of 0.2.
            // Going from 1 to 0.4 starts at 1.8 per second and slows to 0.2 near the end. Min and
            // Max stop any overshoot, so the equality check below ends the growth.
            float speed = Mathf.Max(0.2f, 3f * Mathf.Abs(m_Value - m_TempValue)) * Time.deltaTime;

            if (m_Value >= m_TempValue)
            {
                m_TempValue = Mathf.Min(m_Value, m_TempValue + speed);
            }
            else
            {
                m_TempValue = Mathf.Max(m_Value, m_TempValue - speed);
            }

            if (m_TempValue == m_Value)
            {
                isGrow = false;
            }
            _UpdateProgress(m_TempValue);
        }
    }

    public void SetProgress(float value)
    {
        m_Value = m_TempValue = Mathf.Max(0f, Mathf.Min(1f, value));
        isGrow = false;
        _UpdateProgress(m_Value);
    }
    public void GrowProgress(float value)
    {
        m_Value = Mathf.Max(0f, Mathf.Min(1f, value));
        isGrow = true;
        _UpdateProgress(m_TempValue);
    }
    void _UpdateProgress(float val)
    {
        float value = Mathf.Max(0f, Mathf.Min(1f, val));
        var pos = init_pos;
        pos.x = init_pos.x - (1f - value) * width * 0.5f * 0.1f;
        progress.localPosition = pos;
        progress.localScale = new Vector3(width * value, height, 1f);
        progress.renderer.material.mainTextureScale = new Vector2(value, 1f); 

        if (tongue != null)
        {
            pos.x = init_pos.x+(value-0.5f)*width*0.1f;
            tongue.transform.localPosition = pos;
        }
    }
}
