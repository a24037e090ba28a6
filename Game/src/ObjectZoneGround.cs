/*
 * Scrolls a ground tile under the zombie player and fills it again with ground enemies each time
 * it is recycled. Each tile stores its start position and follows ObjectZombie's PosX and
 * CameraPosY in Update. When it falls a full GroundSize off the left, it jumps three widths ahead
 * and calls Mix. Mix picks four spread-out x slots and hands them, in a fixed order, to the
 * enemies whose sector range includes the zombie's current sector, hiding the rest. Every enabled
 * tile joins a static list, so Reset can return all of them to their start layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectZoneGround : MonoBehaviour
{
	public const float GroundSize = 240.0f;

	public ObjectEater Eater;
	public ObjectWorm[] Worms;
	public ObjectMimic Mimic_1;
	public ObjectMimic Mimic_2;
	public ObjectSuperMimic SuperMimic_1;
	public ObjectSuperMimic[] SuperMimic_2;
	public ObjectSuperMimic[] SuperMimic_3;

	private Vector3 m_InitPos = new Vector3();
	private Vector3 m_TempPos = new Vector3();


	/// <summary>
	/// Tiles are added on enable and not removed on disable; Clear empties the list.
	/// </summary>
	private static List<ObjectZoneGround> ms_List = new List<ObjectZoneGround>();
	/// <summary>
	/// Tiles that started within the first width are placed three widths ahead and the others go
	/// back to their start x; every tile is then repopulated. For example, a start x of 0 becomes
	/// 720.
	/// </summary>
	public static void Reset()
	{
		foreach (ObjectZoneGround item in ms_List)
		{
			if(item.m_InitPos.x < GroundSize)
			{
				item.m_TempPos = item.m_InitPos;
				item.m_TempPos.x += (GroundSize * 3.0f);
			}
			else
			{
				item.m_TempPos = item.m_InitPos;
			}
			item.Mix();
		}
	}
	public static void Clear()
	{
		ms_List.Clear();
	}
	void OnEnable()
	{
		if(!ms_List.Contains(this))
		{
			ms_List.Add(this);
		}
	}
	// Use this for initialization
	void Start ()
	{
		m_TempPos = m_InitPos = transform.localPosition;
		// Mix reads ObjectZombie.Instance.Sector, so the zombie instance must exist by now.
		Mix();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = transform.localPosition;
		// x follows the zombie's PosX; y moves opposite to the camera height.
		pos.x = m_TempPos.x - ObjectZombie.Instance.PosX;
		pos.y = -ObjectZombie.Instance.CameraPosY;

		// With m_TempPos.x 0 and PosX 250, pos.x is -250, so the tile moves to 720 and is placed
		// at 470.
		if(pos.x < -GroundSize)
		{
			m_TempPos.x += (GroundSize * 3.0f);
			pos.x = m_TempPos.x - ObjectZombie.Instance.PosX;
			Mix();
		}
		transform.localPosition = pos;
	}

	void Mix()
	{
		// Four x slots in -105..105, each redrawn until it is at least 20 from every earlier slot,
		// so spawned enemies do not overlap.
		float[] used = new float[4];
		for (int i = 0; i < used.Length; i++)
		{
			bool isValid;
			do
			{
				isValid = true;
				used[i] = UnityEngine.Random.Range(-105.0f,105.0f);
				for (int j = 0; j < i; ++j)
				{
					if(Mathf.Abs(used[j]-used[i]) < 20.0f)
					{
						isValid = false;
					}
				}
			} while (isValid == false);
		}

		int sector = ObjectZombie.Instance.Sector;
		// Next free slot; each shown enemy or group takes one, so at most four are shown, in the
		// order eater, worms, the two mimics, then the super mimic groups.
		int reqIndex = 0;

		if(Eater != null)
		{
			if(reqIndex < used.Length && sector >= Eater.MinSector && sector <= Eater.MaxSector)
			{
				Vector3 pos = Eater.transform.localPosition;
				pos.x = used[reqIndex];
				Eater.transform.localPosition = pos;
				Eater.SetState(ObjectEater.STATE.SHOW);
				++ reqIndex;
			}
			else
			{
				Eater.SetState(ObjectEater.STATE.HIDE);
			}
		}

		foreach (ObjectWorm item in Worms)
		{
			if(reqIndex < used.Length && sector >= item.MinSector && sector <= item.MaxSector)
			{
				// A bonus worm that has already been given stays hidden without using a slot.
				if(item.isBonus && item.isGiven)
				{
					item.SetState(ObjectWorm.STATE.HIDE);
				}
				else
				{
					Vector3 pos = item.transform.localPosition;
					pos.x = used[reqIndex];
					item.transform.localPosition = pos;
					item.SetState(ObjectWorm.STATE.SHOW);
					++ reqIndex;
				}
			}
			else
			{
				item.SetState(ObjectWorm.STATE.HIDE);
			}
		}

		if(Mimic_1 != null)
		{
			if(reqIndex < used.Length && sector >= Mimic_1.MinSector && sector <= Mimic_1.MaxSector)
			{
				Vector3 pos = Mimic_1.transform.localPosition;
				pos.x = used[reqIndex];
				Mimic_1.transform.localPosition = pos;
				Mimic_1.SetState(ObjectMimic.STATE.SHOW);
				++ reqIndex;
			}
			else
			{
				Mimic_1.SetState(ObjectMimic.STATE.HIDE);
			}
		}
		if(Mimic_2 != null)
		{
			if(reqIndex < used.Length && sector >= Mimic_2.MinSector && sector <= Mimic_2.MaxSector)
			{
				Vector3 pos = Mimic_2.transform.localPosition;
				pos.x = used[reqIndex];
				Mimic_2.transform.localPosition = pos;
				Mimic_2.SetState(ObjectMimic.STATE.SHOW);
				++ reqIndex;
			}
			else
			{
				Mimic_2.SetState(ObjectMimic.STATE.HIDE);
			}
		}

		if(SuperMimic_1 != null)
		{
			if(reqIndex < used.Length && sector >= SuperMimic_1.MinSector && sector <= SuperMimic_1.MaxSector)
			{
				Vector3 pos = SuperMimic_1.transform.localPosition;
				pos.x = used[reqIndex];
				SuperMimic_1.transform.localPosition = pos;
				SuperMimic_1.SetState(ObjectSuperMimic.STATE.SHOW);
				++ reqIndex;
			}
			else
			{
				SuperMimic_1.SetState(ObjectSuperMimic.STATE.HIDE);
			}
		}
		// SuperMimic_2 and SuperMimic_3 must be non-null arrays; an empty one is skipped.
		if(SuperMimic_2.Length > 0)
		{
			if(reqIndex < used.Length && sector >= SuperMimic_2[0].MinSector && sector <= SuperMimic_2[0].MaxSector)
			{
				// The whole group shifts by one offset, so its first member lands on the slot and
				// the others keep their spacing.
				float deltaX = used[reqIndex] - SuperMimic_2[0].transform.localPosition.x;
				foreach (ObjectSuperMimic item in SuperMimic_2)
				{
					Vector3 pos = item.transform.localPosition;
					pos.x += deltaX;
					item.transform.localPosition = pos;
					item.SetState(ObjectSuperMimic.STATE.SHOW);
				}
				++ reqIndex;
			}
			else
			{
				foreach (ObjectSuperMimic item in SuperMimic_2)
				{
					item.SetState(ObjectSuperMimic.STATE.HIDE);
				}
			}
		}
		if(SuperMimic_3.Length > 0)
		{
			if(reqIndex < used.Length && sector >= SuperMimic_3[0].MinSector && sector <= SuperMimic_3[0].MaxSector)
			{
				float deltaX = used[reqIndex] - SuperMimic_3[0].transform.localPosition.x;
				foreach (ObjectSuperMimic item in SuperMimic_3)
				{
					Vector3 pos = item.transform.localPosition;
					pos.x += deltaX;
					item.transform.localPosition = pos;
					item.SetState(ObjectSuperMimic.STATE.SHOW);
				}
			}
			else
			{
				foreach (ObjectSuperMimic item in SuperMimic_3)
				{
					item.SetState(ObjectSuperMimic.STATE.HIDE);
				}
			}
		}
	}
}
