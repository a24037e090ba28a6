/*
 * Collectible coin with a particle burst. Awake clones the effect under itself with emission off,
 * and Show, Hide and Collect set the visibility flags and toggle the coin and its shine child.
 */
using UnityEngine;

public class ObjectPower : MonoBehaviour
{
    public Transform effect2;
    public Transform coin;

    bool m_IsShow = false;
    public bool IsShow { get { return m_IsShow; } }
    bool m_IsCollected = false;
    public bool IsCollected { get { return m_IsCollected; } set { m_IsCollected = value; } }

    Transform m_Effect2;
    Transform m_Shine;

    void Awake()
    {
        m_IsShow = true;

        m_Effect2 = (Transform)Instantiate(effect2);
        m_Effect2.parent = transform;
        m_Effect2.localPosition = Vector3.zero;
        m_Effect2.particleEmitter.emit = false;

        m_Shine = transform.FindChild("shine");
    }

    public void Show()
    {
        m_IsShow = true;
        m_IsCollected = false;
        m_Effect2.particleEmitter.emit = false;

        coin.gameObject.SetActiveRecursively(true);
        m_Shine.gameObject.SetActiveRecursively(true);
    }
    public void Hide()
    {
        m_IsShow = false;
        m_IsCollected = false;
        m_Effect2.particleEmitter.emit = false;

        coin.gameObject.SetActiveRecursively(false);
        m_Shine.gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// Emits one burst and hides only the coin; the shine child stays active until Hide or Show is
    /// called.
    /// </summary>
    public void Collect()
    {
        m_IsShow = false;
        m_IsCollected = true;
        m_Effect2.particleEmitter.Emit();

        coin.gameObject.SetActiveRecursively(false);
    }
}
