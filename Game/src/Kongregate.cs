/*
 * Connects the game to the Kongregate web API when it runs in a browser web player, and keeps the
 * hero profile in step with a game server. Start injects JavaScript helpers and asks the page to
 * call OnKongregateAPILoaded with "id|name|token". A signed-in user then starts the LoadData
 * coroutine, while a guest gets a login listener that sends the same string back later. LoadData
 * copies the server's pipe-separated profile into DataHero and then sets isInit, which gates
 * ShowSignInBox, SubmitStatistic and isValid; SaveData posts the same fields back. The user id,
 * token and isInit are static and shared by every caller.
 */
using UnityEngine;
using System.Collections;

public class Kongregate : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to run Start; later instances leave it unchanged.
	/// </summary>
	private static Kongregate msInstance;
	public static Kongregate Instance
	{
		get{ return msInstance; }
	}
	public static bool isInit = false;
	public static int user_id = 0;
	public static string username = "Guest";
	/// <summary>
	/// Filled from the third field of the API callback and sent with every load and save request.
	/// </summary>
	private static string auth_token = string.Empty;

	public static bool isValid
	{
		// True only in the browser web players, after Start has registered an instance and
		// LoadData has finished.
		get{ return ((Application.platform == RuntimePlatform.OSXWebPlayer) || (Application.platform == RuntimePlatform.WindowsWebPlayer)) && msInstance != null && isInit; }
	}

	public bool debug = false;

	public enum STATE
	{
		IDLE,
		UPDATING,
	}

	/// <summary>
	/// UPDATING while a load or save request is in flight; callers can poll State to wait for it.
	/// </summary>
	private STATE m_State = STATE.IDLE;
	public STATE State
	{
		get{ return m_State; }
	}

	public IEnumerator LoadData()
	{
		m_State = STATE.UPDATING;

		WWWForm form = new WWWForm();
		form.AddField("kongregate_user_id", user_id.ToString());
		form.AddField("kongregate_auth_token", auth_token.ToString());
		WWW web = new WWW("https://game-server.example" + "/" + "kongregate/" + "user_info.php" , form);
		yield return web;
		message = "recieved : " + web.data;
		// The reply is expected as 11 pipe-separated fields in this order: level, exp,
		// comma-separated item ids, pow, con, rag, stat, money, jewel, equipped, score, e.g.
		// "4|250|12,15|3|2|1|0|900|5|12|3100".
		string[] param = web.data.Split(new string[]{"|"},System.StringSplitOptions.None);
		// A failed answer, or a profile whose numbers do not all parse, is not loaded and leaves
		// isInit false, so no save posts defaults over the user's stored profile.
		bool failed = web.error != null;
		// Field 2 is left out of the number check because it is the item list; for an empty body
		// the loop does not run, so web.error alone decides.
		for(int i = 0; i < 11 && web.data.Length > 0; i++)
		{
			int number;
			failed |= i >= param.Length || (i != 2 && int.TryParse(param[i], out number) == false);
		}
		if(failed)
		{
			m_State = STATE.IDLE;
			yield break;
		}
		if(param.Length >= 11)
		{
			DataHero.Data.Level = int.Parse(param[0]);
			DataHero.Data.Exp = int.Parse(param[1]);

			// An empty item field splits to one empty string, which fails TryParse and is skipped,
			// so the inventory ends up empty.
			DataHero.Inven.Clear();
			string[] Inven = param[2].Split(new string[]{","},System.StringSplitOptions.None);
			foreach (string id in Inven)
			{
				int item_rid;
				if(int.TryParse(id, out item_rid) == false)
				{
					continue;
				}
				Arch.T_SavedItem item = DataHero.Inven.Alloc(item_rid);
				item.ItemRID = item_rid;
			}
			DataHero.Data.Pow = int.Parse(param[3]);
			DataHero.Data.Con = int.Parse(param[4]);
			DataHero.Data.Rag = int.Parse(param[5]);
			DataHero.Data.Stat = int.Parse(param[6]);
			DataHero.Data.Money = int.Parse(param[7]);
			DataHero.Data.Jewel = int.Parse(param[8]);
			DataHero.Data.Equiped = int.Parse(param[9]);
			DataHero.Data.Score = int.Parse(param[10]);

		}
		// The shop is refreshed and a running game is sent to its shop state, so both show the
		// loaded profile.
		m_State = STATE.IDLE;
		isInit = true;
		if(SceneShop.Instance != null)
		{
			SceneShop.Instance.RefreshData();
		}
		if(SceneGame.Instance != null)
		{
			SceneGame.Instance.SetState(SceneGame.STATE.GOTO_SHOP);
		}
	}

	public IEnumerator SaveData()
	{
		// Guests keep user_id 0 and are never saved.
		if(user_id != 0)
		{
			m_State = STATE.UPDATING;
			// Waits one frame before the form is built, so values are read from DataHero as they
			// stand on the next frame.
			yield return 0;
			WWWForm form = new WWWForm();
			form.AddField("kongregate_user_id", user_id.ToString());
			form.AddField("kongregate_auth_token", auth_token.ToString());

			form.AddField("kongregate_level", DataHero.Data.Level);
			form.AddField("kongregate_exp", DataHero.Data.Exp);

			// Joins item ids with commas, the format LoadData splits; items 12 and 15 give
			// "12,15".
			string inven = string.Empty;
			foreach (Arch.T_SavedItem item in DataHero.Inven.ToArray())
			{
				if(inven.Length > 0)
				{
					inven += ",";
				}
				inven += item.ItemRID.ToString();
			}
			form.AddField("kongregate_inven", inven);

			form.AddField("kongregate_pow", DataHero.Data.Pow);
			form.AddField("kongregate_con", DataHero.Data.Con);
			form.AddField("kongregate_rag", DataHero.Data.Rag);
			form.AddField("kongregate_stat", DataHero.Data.Stat);
			form.AddField("kongregate_coin", DataHero.Data.Money);
			form.AddField("kongregate_jewel", DataHero.Data.Jewel);
			form.AddField("kongregate_equip", DataHero.Data.Equiped);
			form.AddField("kongregate_score", DataHero.Data.Score);

			WWW web = new WWW("https://game-server.example" + "/" + "kongregate/" + "user_update.php" , form);
			// The reply is not read; State returns to IDLE whether the request succeeded or not.
			yield return web;
			m_State = STATE.IDLE;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Only the first instance persists across scenes and hooks the page; duplicates do nothing
		// here.
		if(msInstance == null)
		{

			DontDestroyOnLoad(this);
			msInstance = this;
			switch (Application.platform)
			{
			case RuntimePlatform.OSXWebPlayer:
			case RuntimePlatform.WindowsWebPlayer:
				// Defines the page functions that ShowSignInBox and SubmitStatistic call. It then
				// asks the page's support object to send the user info back to this GameObject by
				// name, so the name must not change before the callback arrives.
				Application.ExternalEval("\r\n" +
				                         "function showSignInBox()\r\n" +
				                         "{\r\n" +
				                         "    if(kongregate.services.isGuest())\r\n" +
				                         "\t    kongregate.services.showSignInBox();\r\n" +
				                         "}\r\n" +
				                         "\r\n" +
				                         "function submitStat(statName, value)\r\n" +
				                         "{\r\n" +
				                         "    kongregate.stats.submit(statName, value);\r\n" +
				                         "}\r\n" +
				                         "\r\n" +
				                         "if(typeof(kongregateUnitySupport) != 'undefined')\r\n" +
				                         "{\r\n" +
				                         "    kongregateUnitySupport.initAPI('" + gameObject.name + "', 'OnKongregateAPILoaded');\r\n" +
				                         "}\r\n" +
				                         "");
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Receives "id|name|token"; int.Parse throws if the first field is not a number.
	/// </summary>
	void OnKongregateAPILoaded(string userInfoString)
	{
		string[] param = userInfoString.Split(new string[]{"|"},System.StringSplitOptions.None);
		user_id = int.Parse(param[0]);
		username = param[1];
		auth_token = param[2];
		if(user_id > 0)
		{
			StartCoroutine(LoadData());
		}
		else
		{
			// A guest gets a login listener that sends the same joined string back here, so a
			// later sign-in reruns this method and starts LoadData.
			Application.ExternalEval("\r\n" +
			                         "function callback_login()\r\n" +
			                         "{\r\n" +
			                         "    var services = kongregate.services;\r\n" +
			                         "    var params = [services.getUserId(), services.getUsername(), services.getGameAuthToken()].join('|');\r\n" +  
			                         "    kongregateUnitySupport.getUnityObject().SendMessage('" + gameObject.name + "', 'OnKongregateAPILoaded', params);\r\n" +
			                         "}\r\n" +
			                         "kongregate.services.addEventListener('login', callback_login);\r\n" +
			                         "");
		}
	}

	/// <summary>
	/// Holds the text of the last server reply for the debug overlay.
	/// </summary>
	static string message = string.Empty;
	void OnGUI()
	{
		if(debug)
		{
			GUILayout.BeginArea(new Rect(Screen.width/2 - 120,0,240,240));
			GUILayout.Label(isInit.ToString());
			GUILayout.Label(user_id.ToString());
			GUILayout.Label(username);
			GUILayout.Label(auth_token);
			GUILayout.Label(message);

			GUILayout.EndArea();
		}
	}

	public static void ShowSignInBox()
	{
		// Does nothing until LoadData has completed.
		if(isInit)
		{
			Application.ExternalCall("showSignInBox");
		}
	}

	public static void SubmitStatistic(string stat, int val)
	{
		if(isInit)
		{
			Application.ExternalCall("submitStat",stat,val);
		}
	}
}
