/*
 * Collectible bird whose model Show switches on and Hide or Collect switch off; Collect also marks
 * it collected and plays the spark.
 */
using UnityEngine;

public class ObjectBird : MonoBehaviour
{
    public bool IsShow { get { return m_IsShow; } }
    private bool m_IsShow;

    public bool IsCollected { get { return m_IsCollected; } set { m_IsCollected = value; } }
    private bool m_IsCollected;


    #region -- exposed for inspector --

    public SkinnedMeshRenderer model;
    public ObjectSprite spark;

    public float HideSpeed = 1000.0F;

    #endregion

    private void
    Awake()
    {
        m_IsShow = true;
    }

    public void
    Show()
    {
        // Show leaves IsCollected as it was, while Hide clears it.
        m_IsShow = true;
        model.gameObject.SetActiveRecursively(true);
    }

    public void
    Hide()
    {
        m_IsShow = false;
        m_IsCollected = false;
        model.gameObject.SetActiveRecursively(false);
    }

    public void
    Collect()
    {
        m_IsShow = false;
        m_IsCollected = true;
        model.gameObject.SetActiveRecursively(false);
        spark.Play();
    }
}
