/*
 * Scrolls a row of background tiles against the zombie's position and wraps them horizontally, so
 * a finite set of tiles repeats. Each instance registers once in a shared static list during Awake
 * and records each tile's starting local position. The static SetTarget, Reset and Clear then act
 * on every registered instance. Tiles stay still while the view is GROUND.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectBG : MonoBehaviour
{
    public Transform[] Grounds;

    public static VIEW View = VIEW.GROUND;
    private static List<ObjectBG> ms_List = new List<ObjectBG>();

    private bool m_isInit;
    private VIEW m_View;
    private float width;
    private float range;
    private float init_height;

    public float move_speed = 1.0f;
    public float unit_size = 0.1f;
    public bool repeated = true;

    private List<Vector3> init_pos_list = new List<Vector3>();


    private void Awake()
    {
        if (Grounds.Length > 0)
        {
            // Width comes from the first tile alone, so tiles are expected to share its scale.
            // Example: scale.x 200 and unit_size 0.1 give width 20; four tiles give range 40, a
            // window from -40 to 40.
            width = Grounds[0].localScale.x * unit_size;
            range = width * Grounds.Length * 0.5f;
            init_height = Grounds[0].localPosition.y;
        }

        if (ms_List.Contains(this) == false)
        {
            ms_List.Add(this);

            foreach (Transform tr in Grounds)
            {
                init_pos_list.Add(tr.transform.localPosition);
            }

            m_isInit = true;
        }
    }

    private void Update()
    {
        if (m_isInit == false || ObjectZombie.Instance == null || range <= 0) return;

        int index = 0;
        foreach (Transform tr in Grounds)
        {
            // Skipped tiles still advance index so init_pos_list stays aligned with Grounds.
            if (tr == null) { index++; continue; }
            if (m_View == VIEW.GROUND)
            {
                // pass this updating
                index++;
                continue;
            }

            Vector3 pos = tr.transform.localPosition;
            pos.x = init_pos_list[index].x - move_speed * ObjectZombie.Instance.PosX;
            // PosY is floored at -8, so tiles rise at most 8 above init_height.
            pos.y = init_height - Mathf.Max(-8.0f, ObjectZombie.Instance.PosY); ;

            if (repeated)
            {
                while (pos.x > range) pos.x -= width * Grounds.Length;
                while (pos.x < -range) pos.x += width * Grounds.Length;
            }
            tr.transform.localPosition = pos;
            index++;
        }
    }

    public static void SetTarget(Transform obj, VIEW ground)
    {
        View = ground;
        foreach (ObjectBG go in ms_List)
        {
            go.m_View = ground;
            // Puts each background under obj at its origin so it follows that transform.
            go.transform.parent = obj;
            go.transform.localPosition = Vector3.zero;
        }
    }

    public static void Reset()
    {
        foreach (ObjectBG go in ms_List)
        {
            int index = 0;
            foreach (Vector3 pos in go.init_pos_list)
            {
                go.Grounds[index].localPosition = pos;
                index++;
            }
        }
    }

    public static void Clear()
    {
        foreach (ObjectBG go in ms_List)
        {
            go.init_pos_list.Clear();
        }
        ms_List.Clear();
    }
}
