/*
 * Scrolling background tiles kept in a static registry. SetTarget reparents every tile and sets
 * the shared View. While View is not GROUND, each tile follows the zombie's height and scrolls its
 * texture with the zombie's horizontal position. Reset puts the tiles back at their first recorded
 * positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectTile : MonoBehaviour
{
    static public VIEW View = VIEW.GROUND;

    static List<ObjectTile> ms_List = new List<ObjectTile>();

    public float width;
    public float speed_x;

    MeshRenderer m_Renderer;
    Vector3 m_InitPos = Vector3.zero;

    void OnEnable()
    {
        m_Renderer = GetComponentInChildren<MeshRenderer>();
        // The Contains check records the start position only on first registration, so re-enabling
        // keeps the original.
        if (!ms_List.Contains(this))
        {
            ms_List.Add(this);
            m_InitPos = transform.localPosition;
        }
    }

    void OnDisable()
    {
        m_Renderer = null;
    }

    void Update()
    {
        // Tiles stay still while View is GROUND.
        if (View != VIEW.GROUND)
        {
            var pos = transform.localPosition;
            pos.x = 0f;
            pos.y = m_InitPos.y - Mathf.Max(-8f, ObjectZombie.Instance.PosY);
            transform.localPosition = pos;

            // The offset grows with PosX; speed_x 0.5, width 10 and PosX 20 give 0.5 * 20 / 10 * 3
            // = 3. Reset uses the same formula without the factor 3.
            m_Renderer.material.mainTextureOffset = new Vector2(speed_x * ObjectZombie.Instance.PosX / width * 3f, 0f);
        }
    }

    static public void SetTarget(Transform obj, VIEW ground)
    {
        View = ground;
        foreach(var item in ms_List)
        {
            item.transform.parent = obj;
            item.transform.localPosition = Vector3.zero;
        }
    }
    static public void Reset()
    {
        foreach (var item in ms_List)
        {
            item.transform.localPosition = item.m_InitPos;
            item.m_Renderer.material.mainTextureOffset = new Vector2(item.speed_x * ObjectZombie.Instance.PosX / item.width, 0f);
        }
    }
    static public void Clear()
    {
        ms_List.Clear();
    }
}
