/*
 * Moves a tile of collectible birds, coins and power items past the zombie player in the air,
 * recycling it horizontally and vertically so it reappears ahead. Start reads the child items and
 * works out the tile's layer, a 50-unit band of height. Each Update scrolls the tile left by the
 * zombie's speed and re-slots it by three layers or three widths when it falls too far away. It
 * then shows or hides the items depending on whether the zombie's sector and height fall within
 * this tile's ranges. While the tile is active and near the zombie, Update tests every shown item
 * against the zombie's check points, collects hits and reports the counts to ObjectZombie.
 */
using UnityEngine;
using System;

public class ObjectZoneAir : MonoBehaviour
{
	const float div150 = 1.0f/150.0f;
	const float ZoneSize = 50.0f;
	const int SectorSize = 8;

	public ObjectBird[] Birds;
	public ObjectCoin[] Coins;
	public ObjectPower[] Powers;

	public bool AutoMix;
	public float MinLayer = 0.0f;
	public float MaxLayer = 0.0f;

	public bool isBonusZone;

	public int MinSector;
	public int MaxSector;

	/// <summary>
	/// Index of the 50-unit height band the tile sits in; set by Start and stepped by three in
	/// Update.
	/// </summary>
	private int CurLayer = 0;
	/// <summary>
	/// Time of the last collect sound, used to play at most one every 80 ms.
	/// </summary>
	private DateTime m_LastSoundPlay;
	/// <summary>
	/// The tile's height offset inside its band, kept when the tile changes layer.
	/// </summary>
	private float m_DeltaHeight;
	// Use this for initialization
	void Start ()
	{
		Birds = transform.GetComponentsInChildren<ObjectBird>();
		Coins = transform.GetComponentsInChildren<ObjectCoin>();
		Powers = transform.GetComponentsInChildren<ObjectPower>();

		m_LastSoundPlay = DateTime.Now;

		// Clamps, then truncates; y = 130 with layers 0..5 gives 2.6, so CurLayer is 2 and
		// m_DeltaHeight is 30.
		CurLayer = (int)Mathf.Min(MaxLayer, Mathf.Max(MinLayer, transform.localPosition.y / ZoneSize));
		m_DeltaHeight = transform.localPosition.y - (CurLayer*ZoneSize);
		if(AutoMix)
		{
			_Mix();
		}
		if(isBonusZone)
		{
			HideAll();
		}
		else
		{
			ShowAll();
		}
	}

	private void ShowAll()
	{
		foreach (ObjectBird item in Birds)
		{
			// Birds stay hidden while the zombie's RealSpeed_X is at or above the bird's
			// HideSpeed.
			if(item.IsShow == false && ObjectZombie.Instance.RealSpeed_X < item.HideSpeed)
			{
				item.Show();
			}
		}

		foreach (ObjectCoin item in Coins)
		{
			if(item.IsShow == false)
			{
				item.Show();
			}
		}

		foreach (ObjectPower item in Powers)
		{
			if(item.IsShow == false)
			{
				item.Show();
			}
		}
	}

	private void HideAll()
	{
		foreach (ObjectBird item in Birds)
		{
			if(item.IsShow == true ||  item.IsCollected == true)
			{
				item.Hide();
			}
		}

		foreach (ObjectCoin item in Coins)
		{
			if(item.IsShow == true ||  item.IsCollected == true)
			{
				item.Hide();
			}
		}

		foreach (ObjectPower item in Powers)
		{
			if(item.IsShow == true ||  item.IsCollected == true)
			{
				item.Hide();
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(ObjectZombie.Instance != null)
		{
			bool showOutness = false;
			// Zombie height in world terms; the tile's y is placed relative to it below.
			float zombihigh = ObjectZombie.Instance.CameraPosY + ObjectZombie.Instance.InitPos.y;

			int curSectorZomBi = ObjectZombie.Instance.Sector;
			bool isSectorClick = true;

			if ((curSectorZomBi < MinSector) || (curSectorZomBi > MaxSector))
			{
				isSectorClick = false;
			}
				
			// Rounds the zombie height to the nearest layer, away from zero on halves: 130 gives
			// 3.1 and then 3, and -130 gives -3.1 and then -3, since the cast truncates toward
			// zero.
			int localHigh = 0;
			if(zombihigh >= 0.0f)
			{
				localHigh = (int)(zombihigh / ZoneSize + 0.5f);
			}
			else
			{
				localHigh = (int)(zombihigh / ZoneSize - 0.5f);
			}

			// When the zombie is more than one layer above, the tile jumps up three layers,
			// provided the layer two above is in range. With CurLayer 0, localHigh 2 and MaxLayer
			// 6, CurLayer becomes 3, and then 2 - 3 = -1 stops the loop. The downward loop mirrors
			// this.
			while (localHigh - CurLayer > 1 && CurLayer+2 >= MinLayer && CurLayer+2 <= MaxLayer)
			{
				showOutness = true;
				CurLayer += 3;
			}
			while (localHigh - CurLayer < -1 && CurLayer-2 >= MinLayer && CurLayer-2 <= MaxLayer)
			{
				showOutness = true;
				CurLayer -= 3;
			}
			Vector3 pos_result = transform.localPosition;
			pos_result.x -= ObjectZombie.Instance.Speed_X * Time.deltaTime;
			// Band height minus zombie height, so the tile moves vertically opposite to the
			// zombie.
			pos_result.y = CurLayer * ZoneSize + m_DeltaHeight - zombihigh;
			// Once the tile is 25 units past a full width off the left, it moves forward three
			// widths (150) and reshuffles; in an inactive sector it is hidden and the rest of the
			// frame is skipped.
			if(pos_result.x < -ZoneSize-25f)
			{
				showOutness = true;
				pos_result.x += ZoneSize*3;
				if(AutoMix)
				{
					_Mix();
				}
				if(isSectorClick == false)
				{
					transform.localPosition = pos_result;
					HideAll ();
					return;
				}
			}
			transform.localPosition = pos_result;

			// A zombie height more than one layer outside the tile's range also makes the tile
			// inactive.
			if ((localHigh < (MinLayer - 1.0f)) || (localHigh > (MaxLayer + 1.0f)))
			{
				isSectorClick = false;
			}

			// Visibility is refreshed only on a frame when the tile has been re-slotted.
			if(showOutness)
			{
				if(isSectorClick == true)
				{
					ShowAll ();
				}
				else
				{
					HideAll();
				}
			}

			if (isSectorClick == false)
			{
				return;
			}

			// Hit tests run only while the tile is within one width of the zombie on both axes.
			if(Mathf.Abs(transform.localPosition.x) > ZoneSize)
			{
				return;
			}
			if(Mathf.Abs(transform.localPosition.y) > ZoneSize)
			{
				return;
			}
			int birdCount = 0;
			int coinCount = 0;
			int powerCount = 0;
			// Compared against squared distances below, so it acts as a squared radius.
			float range = ObjectZombie.Instance.CurrentRange2;
			foreach (ObjectBird item in Birds)
			{
				if(item.IsShow == false)
				{
					continue;
				}
				foreach (Vector3 checkPoint in ObjectZombie.Instance.CheckPoints)
				{
					// Offset from the item's position in the tile's parent space to the check
					// point, with y raised by 3; the break makes sure each item is counted once
					// even if several points hit it.
					Vector3 vT = checkPoint - item.transform.localPosition - transform.localPosition;
					vT.y += 3f;
					if(vT.x * vT.x + vT.y * vT.y < range)
					{
						item.Collect();
						++birdCount;
						break;
					}
				}
			}
			foreach (ObjectCoin item in Coins)
			{
				if(item.IsShow == false)
				{
					continue;
				}
				foreach (Vector3 checkPoint in ObjectZombie.Instance.CheckPoints)
				{
					Vector3 vT = checkPoint - item.transform.localPosition - transform.localPosition;
					vT.y += 3f;
					if(vT.x * vT.x + vT.y * vT.y < range)
					{
						item.Collect();
						++coinCount;
						break;
					}
				}
			}
			foreach (ObjectPower item in Powers)
			{
				if(item.IsShow == false)
				{
					continue;
				}
				foreach (Vector3 checkPoint in ObjectZombie.Instance.CheckPoints)
				{
					Vector3 vT = checkPoint - item.transform.localPosition - transform.localPosition;
					vT.y += 3f;
					if(vT.x * vT.x + vT.y * vT.y < range)
					{
						item.Collect();
						++powerCount;
						break;
					}
				}
			}

			if(birdCount > 0)
			{
				ObjectZombie.Instance.OnBird(birdCount);
			}
			if(coinCount > 0)
			{
				ObjectZombie.Instance.OnCoin(coinCount);
			}
			if(powerCount > 0)
			{
				ObjectZombie.Instance.OnPower(powerCount);
			}
			// Sound is limited to one every 80 ms and chosen by priority: coins, then powers, then
			// a bird sound that depends on rage; in SHIP state without rage, birds play nothing.
			if(birdCount > 0 || coinCount > 0 || powerCount > 0)
			{
				if(DateTime.Now - m_LastSoundPlay > TimeSpan.FromMilliseconds(80))
				{
					m_LastSoundPlay = DateTime.Now;
					if(coinCount > 0)
					{
						Root.PlaySound("snd_collect_coin");
					}
					else if(powerCount > 0)
					{
						Root.PlaySound("snd_collect_coin");
					}
					else if(ObjectZombie.Instance.isRage)
					{
						Root.PlaySound("snd_bird_collect");
					}
					else if(ObjectZombie.Instance.State != ObjectZombie.STATE.SHIP)
					{
						Root.PlaySound("snd_bird_damage");
					}
				}
			}
		}
	}

	/// <summary>
	/// Scatters birds and coins to a random height within half a band either side; power items keep
	/// their positions.
	/// </summary>
	void _Mix()
	{
		foreach (ObjectBird item in Birds)
		{
			Vector3 lp = item.transform.localPosition;
			lp.y = UnityEngine.Random.Range(-25.0f,25.0f);
			item.transform.localPosition = lp;
		}
		foreach (ObjectCoin item in Coins)
		{
			Vector3 lp = item.transform.localPosition;
			lp.y = UnityEngine.Random.Range(-25.0f,25.0f);
			item.transform.localPosition = lp;
		}
	}
}
