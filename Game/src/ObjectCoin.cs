/*
 * Collectible coin that shows or hides its coin model and shine child; collecting hides the model
 * and fires a burst from the coin's own copy of the effect prefab.
 */
using UnityEngine;

public class ObjectCoin : MonoBehaviour
{
    public bool IsShow { get { return m_IsShow; } }
    private bool m_IsShow;

    public bool IsCollected { get { return m_IsCollected; } set { m_IsCollected = value; } }
    private bool m_IsCollected;

    #region -- exposed for inspector --

    public Transform effect2;
    public Transform coin;

    #endregion

    private Transform m_Effect2;
    private Transform m_Shine;

    private void
    Awake()
    {
        m_IsShow = true;
        // Each coin gets a private clone at its origin, with continuous emission off so it fires
        // only through Emit.
        m_Effect2 = (Transform)(Instantiate(effect2));
        m_Effect2.parent = transform;
        m_Effect2.localPosition = Vector3.zero;
        m_Effect2.particleEmitter.emit = false;

        // Looked up by name; Show and Hide need a child called shine.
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

    public void Collect()
    {
        m_IsShow = false;
        m_IsCollected = true;
        m_Effect2.particleEmitter.Emit();
        // The shine stays active here; only Hide or Show changes it.
        coin.gameObject.SetActiveRecursively(false);
    }
}
