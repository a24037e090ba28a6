/*
 * Drifts a cloud left at the zombie's horizontal speed times speed and offsets it against the
 * camera height. It wraps the cloud within 100-unit windows.
 */
using UnityEngine;

public class ObjectCloud : MonoBehaviour
{
    private float width;
    private Vector3 m_InitPos;

    public float speed = 1.0f;
    

    private void Start()
    {
        width = transform.localScale.x * 0.1f;

        m_InitPos = transform.localPosition;
    }

    private void Update()
    {
        Vector3 pos = transform.localPosition;

        pos.x -= ObjectZombie.Instance.Speed_X * speed * Time.deltaTime;
        pos.y = m_InitPos.y - ObjectZombie.Instance.CameraPosY;

        if (pos.x < -50.0f)
        {
            // Example: width 3 and x -51 give x 52, back past the right side.
            pos.x += 100.0f + width;
        }
        // Downward wrapping above y 50 applies only once the zombie's height plus the cloud's y
        // passes 130; upward wrapping below -50 always applies.
        if (ObjectZombie.Instance.PosY + pos.y > 130.0f)
        {
            while (pos.y > 50.0f)
            {
                pos.y -= 100.0f;
            }
        }
        while (pos.y < -50.0f)
        {
            pos.y += 100.0f;
        }

        transform.localPosition = pos;
    }
}
