/*
 * Bootstraps the game as a persistent component whose first enabled instance becomes the static
 * singleton and survives scene loads. Awake fills static caches of sound clips, icons and glyph
 * sets from Resources. OnEnable then hooks library logging, loads client tables once, initialises
 * hero data, reads saved data on iOS and creates default hero and option records when none exist.
 * Each frame it drives the window and GUI systems. Its static audio and drag-box helpers
 * dereference Instance, so a Root must be enabled before they are called.
 */
using Arch;
using System;
using UnityEngine;

public class Root : MonoBehaviour
{
    /// <summary>
    /// Stays null until some Root runs OnEnable; later Root instances never replace it, but they
    /// still run the rest of OnEnable.
    /// </summary>
    static Root msInstance = null;
    /// <summary>
    /// The static caches are created with the class, so they are shared by all Root instances. A
    /// second Awake re-adds the same names, and Add ignores those duplicates.
    /// </summary>
    static SoundContainer msSounds = new SoundContainer();
    static IconContainer msIcons = new IconContainer();
    static NumberContainer msNumberB = new NumberContainer();
    static NumberContainer msNumberS = new NumberContainer();
    static NumberContainer msNumberM = new NumberContainer();
    static NumberContainer msNumber_B2 = new NumberContainer();
    static NumberContainer msNumber_W = new NumberContainer();
    static NumberContainer msNumber_G = new NumberContainer();
    static NumberContainer msNumber_Y1 = new NumberContainer();
    static NumberContainer msNumber_Y2 = new NumberContainer();

    /// <summary>
    /// Prefab cloned by CreateDragBox. It must carry a GUI_DragBox component, or the Init call
    /// there throws a NullReferenceException.
    /// </summary>
    public Transform PrebDragBox;

    /// <summary>
    /// Source for effects started by PlaySound. PlayOneShot lets several clips overlap on this one
    /// source.
    /// </summary>
    public AudioSource snd;
    /// <summary>
    /// Source for background music. PlayBGM swaps its clip, and IsPlayingBGM and StopBGM read and
    /// control it.
    /// </summary>
    public AudioSource bgm;

    public static Root Instance { get { return msInstance; } }
    public static SoundContainer Sounds { get { return msSounds; } }
    public static IconContainer Icons { get { return msIcons; } }
    public static NumberContainer NumberB { get { return msNumberB; } }
    public static NumberContainer NumberS { get { return msNumberS; } }
    public static NumberContainer NumberM { get { return msNumberM; } }
    public static NumberContainer Number_B2 { get { return msNumber_B2; } }
    public static NumberContainer Number_W { get { return msNumber_W; } }
    public static NumberContainer Number_G { get { return msNumber_G; } }
    public static NumberContainer Number_Y1 { get { return msNumber_Y1; } }
    public static NumberContainer Number_Y2 { get { return msNumber_Y2; } }

    DataHero m_HeroInfo = new DataHero();

    /// <summary>
    /// Shared callback for both Arch log channels. It sends each message to the Unity console and
    /// to the WinDebug window, so WinDebug.Instance must exist once logging starts.
    /// </summary>
    void Callback_Log(string msg)
    {
        Debug.Log(msg);
        WinDebug.Instance.Message(msg);
    }

    void OnEnable()
    {
        // Only the first enabled Root claims the singleton and is kept across scene loads.
        if (Instance == null)
        {
            msInstance = this;
            DontDestroyOnLoad(this);
        }

        // Arch 라이브러리 로그 처리 콜백 예약.
        Arch.Log.SetCallback_Message(Callback_Log);
        Arch.Log.SetCallback_DebugMessage(Callback_Log);

        // Every branch loads the client tables at most once, guarded by the isLoad flag. The
        // iPhone branch also runs a page-side script call after loading.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
                if (false == TableData.isLoad_ClientObject)
                {
                    TableData.Load_ClientObject();
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                if (false == TableData.isLoad_ClientObject)
                {
                    TableData.Load_ClientObject();
                }
                // 게임 초기화
                Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('MyUnityObject', 'OnKongregateAPILoaded');};");
                break;
            default:
                if (false == TableData.isLoad_ClientObject)
                {
                    TableData.Load_ClientObject();
                }
                break;
        }
        
        // 데이터 초기화
        DataHero.Init();
        
        // Runs after DataHero.Init and before the defaults below, so a loaded save is never
        // overwritten. LoadData returns false off iOS, when data.xml is missing, or when save data
        // was already loaded.
        LoadData();

        // Creates a starter hero only when no saved hero exists. For example, a first iOS launch
        // has no data.xml, so LoadData returns false and the table is still empty; this block then
        // allocates hero 1 at level 1 with 1000 money and zero stats.
        if (0 == T_SavedHero.LIST.Count)
        {
            T_SavedHero item = null;
            // The record is allocated under InstanceID 1, and HeroIID is set to the same id.
            item = T_SavedHero.LIST.Alloc((InstanceID)1);
            item.HeroIID = (InstanceID)1;
            item.Level = 1;
            item.Money = 1000;
            item.Pow = 0;
            item.Con = 0;
            item.Rag = 0;
            item.Stat = 0;
        }

        // The option record gets full music and sound volume (1.0) when none was loaded.
        // PlaySound, PlayBGM and UpdateVolumn later read these values through DataHero.Option.
        if (0 == T_SavedOption.LIST.Count)
        {
            T_SavedOption item = null;
            item = T_SavedOption.LIST.Alloc(1);
            item.Music = 1.0f;
            item.Sound = 1.0f;
        }
    }
    void OnDisable()
    {

    }
    
    void Awake()
    {
        // Each clip is keyed by its asset name, which is the file name without the folder. For
        // example, PlaySound("snd_level_up") finds the clip loaded here from
        // "_Sound/snd_level_up". A missing resource yields null, which Add skips, so later lookups
        // of that name return null.
        Sounds.Add(Resources.Load("_BGM/bgm_game", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_BGM/bgm_shop", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_angle_click", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_bird_collect", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_bird_damage", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_collect_coin", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_collect_power", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_game_end", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_hero_swing", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_level_up", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_ui_click_down", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_ui_click_up", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_angry", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_bounce", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_damage", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_eaten", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_fly", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_rage", typeof(AudioClip)) as AudioClip);
        Sounds.Add(Resources.Load("_Sound/snd_zombie_surprise", typeof(AudioClip)) as AudioClip);

        // Icons are keyed by texture name, such as "icon_000", so a T_DocItem.Icon value must
        // match one of these names for the item indexer to find a texture.
        Icons.Add(Resources.Load("_Icon/icon_000", typeof(Texture2D)) as Texture2D);
        Icons.Add(Resources.Load("_Icon/icon_001", typeof(Texture2D)) as Texture2D);

        // Each digit set stores glyph i under both the integer i and the string "i". For example,
        // NumberS[7] and NumberS["7"] return the same texture.
        NumberS.Add(0, "0", Resources.Load("_NumberS/number_s_0", typeof(Texture2D)) as Texture2D);
        NumberS.Add(1, "1", Resources.Load("_NumberS/number_s_1", typeof(Texture2D)) as Texture2D);
        NumberS.Add(2, "2", Resources.Load("_NumberS/number_s_2", typeof(Texture2D)) as Texture2D);
        NumberS.Add(3, "3", Resources.Load("_NumberS/number_s_3", typeof(Texture2D)) as Texture2D);
        NumberS.Add(4, "4", Resources.Load("_NumberS/number_s_4", typeof(Texture2D)) as Texture2D);
        NumberS.Add(5, "5", Resources.Load("_NumberS/number_s_5", typeof(Texture2D)) as Texture2D);
        NumberS.Add(6, "6", Resources.Load("_NumberS/number_s_6", typeof(Texture2D)) as Texture2D);
        NumberS.Add(7, "7", Resources.Load("_NumberS/number_s_7", typeof(Texture2D)) as Texture2D);
        NumberS.Add(8, "8", Resources.Load("_NumberS/number_s_8", typeof(Texture2D)) as Texture2D);
        NumberS.Add(9, "9", Resources.Load("_NumberS/number_s_9", typeof(Texture2D)) as Texture2D);

        NumberM.Add(0, "0", Resources.Load("_NumberM/number_m_0", typeof(Texture2D)) as Texture2D);
        NumberM.Add(1, "1", Resources.Load("_NumberM/number_m_1", typeof(Texture2D)) as Texture2D);
        NumberM.Add(2, "2", Resources.Load("_NumberM/number_m_2", typeof(Texture2D)) as Texture2D);
        NumberM.Add(3, "3", Resources.Load("_NumberM/number_m_3", typeof(Texture2D)) as Texture2D);
        NumberM.Add(4, "4", Resources.Load("_NumberM/number_m_4", typeof(Texture2D)) as Texture2D);
        NumberM.Add(5, "5", Resources.Load("_NumberM/number_m_5", typeof(Texture2D)) as Texture2D);
        NumberM.Add(6, "6", Resources.Load("_NumberM/number_m_6", typeof(Texture2D)) as Texture2D);
        NumberM.Add(7, "7", Resources.Load("_NumberM/number_m_7", typeof(Texture2D)) as Texture2D);
        NumberM.Add(8, "8", Resources.Load("_NumberM/number_m_8", typeof(Texture2D)) as Texture2D);
        NumberM.Add(9, "9", Resources.Load("_NumberM/number_m_9", typeof(Texture2D)) as Texture2D);
        // In this set and NumberB, index 10 and key "m" hold an extra glyph beyond the ten digits.
        NumberM.Add(10, "m", Resources.Load("_NumberM/number_m_m", typeof(Texture2D)) as Texture2D);

        NumberB.Add(0, "0", Resources.Load("_NumberB/number_b_0", typeof(Texture2D)) as Texture2D);
        NumberB.Add(1, "1", Resources.Load("_NumberB/number_b_1", typeof(Texture2D)) as Texture2D);
        NumberB.Add(2, "2", Resources.Load("_NumberB/number_b_2", typeof(Texture2D)) as Texture2D);
        NumberB.Add(3, "3", Resources.Load("_NumberB/number_b_3", typeof(Texture2D)) as Texture2D);
        NumberB.Add(4, "4", Resources.Load("_NumberB/number_b_4", typeof(Texture2D)) as Texture2D);
        NumberB.Add(5, "5", Resources.Load("_NumberB/number_b_5", typeof(Texture2D)) as Texture2D);
        NumberB.Add(6, "6", Resources.Load("_NumberB/number_b_6", typeof(Texture2D)) as Texture2D);
        NumberB.Add(7, "7", Resources.Load("_NumberB/number_b_7", typeof(Texture2D)) as Texture2D);
        NumberB.Add(8, "8", Resources.Load("_NumberB/number_b_8", typeof(Texture2D)) as Texture2D);
        NumberB.Add(9, "9", Resources.Load("_NumberB/number_b_9", typeof(Texture2D)) as Texture2D);
        NumberB.Add(10, "m", Resources.Load("_NumberB/number_b_m", typeof(Texture2D)) as Texture2D);

        Number_B2.Add(0, "0", Resources.Load("_Number_B2/number_b2_0", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(1, "1", Resources.Load("_Number_B2/number_b2_1", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(2, "2", Resources.Load("_Number_B2/number_b2_2", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(3, "3", Resources.Load("_Number_B2/number_b2_3", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(4, "4", Resources.Load("_Number_B2/number_b2_4", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(5, "5", Resources.Load("_Number_B2/number_b2_5", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(6, "6", Resources.Load("_Number_B2/number_b2_6", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(7, "7", Resources.Load("_Number_B2/number_b2_7", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(8, "8", Resources.Load("_Number_B2/number_b2_8", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(9, "9", Resources.Load("_Number_B2/number_b2_9", typeof(Texture2D)) as Texture2D);
        // This set extends past the digits: indices 10 to 13 map to "(", ")", "+" and "-". For
        // example, drawing "+5" takes index 12 or key "+", then 5.
        Number_B2.Add(10, "(", Resources.Load("_Number_B2/number_b2_(", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(11, ")", Resources.Load("_Number_B2/number_b2_)", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(12, "+", Resources.Load("_Number_B2/number_b2_+", typeof(Texture2D)) as Texture2D);
        Number_B2.Add(13, "-", Resources.Load("_Number_B2/number_b2_-", typeof(Texture2D)) as Texture2D);

        Number_G.Add(0, "0", Resources.Load("_Number_G/number_g_0", typeof(Texture2D)) as Texture2D);
        Number_G.Add(1, "1", Resources.Load("_Number_G/number_g_1", typeof(Texture2D)) as Texture2D);
        Number_G.Add(2, "2", Resources.Load("_Number_G/number_g_2", typeof(Texture2D)) as Texture2D);
        Number_G.Add(3, "3", Resources.Load("_Number_G/number_g_3", typeof(Texture2D)) as Texture2D);
        Number_G.Add(4, "4", Resources.Load("_Number_G/number_g_4", typeof(Texture2D)) as Texture2D);
        Number_G.Add(5, "5", Resources.Load("_Number_G/number_g_5", typeof(Texture2D)) as Texture2D);
        Number_G.Add(6, "6", Resources.Load("_Number_G/number_g_6", typeof(Texture2D)) as Texture2D);
        Number_G.Add(7, "7", Resources.Load("_Number_G/number_g_7", typeof(Texture2D)) as Texture2D);
        Number_G.Add(8, "8", Resources.Load("_Number_G/number_g_8", typeof(Texture2D)) as Texture2D);
        Number_G.Add(9, "9", Resources.Load("_Number_G/number_g_9", typeof(Texture2D)) as Texture2D);
        // Index 10 with key "$" is the extra glyph here, as in Number_Y1 and Number_Y2.
        Number_G.Add(10, "$", Resources.Load("_Number_G/number_g_$", typeof(Texture2D)) as Texture2D);

        Number_W.Add(0, "0", Resources.Load("_Number_W/number_w_0", typeof(Texture2D)) as Texture2D);
        Number_W.Add(1, "1", Resources.Load("_Number_W/number_w_1", typeof(Texture2D)) as Texture2D);
        Number_W.Add(2, "2", Resources.Load("_Number_W/number_w_2", typeof(Texture2D)) as Texture2D);
        Number_W.Add(3, "3", Resources.Load("_Number_W/number_w_3", typeof(Texture2D)) as Texture2D);
        Number_W.Add(4, "4", Resources.Load("_Number_W/number_w_4", typeof(Texture2D)) as Texture2D);
        Number_W.Add(5, "5", Resources.Load("_Number_W/number_w_5", typeof(Texture2D)) as Texture2D);
        Number_W.Add(6, "6", Resources.Load("_Number_W/number_w_6", typeof(Texture2D)) as Texture2D);
        Number_W.Add(7, "7", Resources.Load("_Number_W/number_w_7", typeof(Texture2D)) as Texture2D);
        Number_W.Add(8, "8", Resources.Load("_Number_W/number_w_8", typeof(Texture2D)) as Texture2D);
        Number_W.Add(9, "9", Resources.Load("_Number_W/number_w_9", typeof(Texture2D)) as Texture2D);
        // This set's extra glyph is "x" at index 10.
        Number_W.Add(10, "x", Resources.Load("_Number_W/number_w_x", typeof(Texture2D)) as Texture2D);

        Number_Y1.Add(0, "0", Resources.Load("_Number_Y1/number_y1_0", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(1, "1", Resources.Load("_Number_Y1/number_y1_1", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(2, "2", Resources.Load("_Number_Y1/number_y1_2", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(3, "3", Resources.Load("_Number_Y1/number_y1_3", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(4, "4", Resources.Load("_Number_Y1/number_y1_4", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(5, "5", Resources.Load("_Number_Y1/number_y1_5", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(6, "6", Resources.Load("_Number_Y1/number_y1_6", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(7, "7", Resources.Load("_Number_Y1/number_y1_7", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(8, "8", Resources.Load("_Number_Y1/number_y1_8", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(9, "9", Resources.Load("_Number_Y1/number_y1_9", typeof(Texture2D)) as Texture2D);
        Number_Y1.Add(10, "$", Resources.Load("_Number_Y1/number_y1_$", typeof(Texture2D)) as Texture2D);
        // Number_Y1 is the only set with both "$" at index 10 and "," at index 11.
        Number_Y1.Add(11, ",", Resources.Load("_Number_Y1/number_y1_,", typeof(Texture2D)) as Texture2D);

        Number_Y2.Add(0, "0", Resources.Load("_Number_Y2/number_y2_0", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(1, "1", Resources.Load("_Number_Y2/number_y2_1", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(2, "2", Resources.Load("_Number_Y2/number_y2_2", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(3, "3", Resources.Load("_Number_Y2/number_y2_3", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(4, "4", Resources.Load("_Number_Y2/number_y2_4", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(5, "5", Resources.Load("_Number_Y2/number_y2_5", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(6, "6", Resources.Load("_Number_Y2/number_y2_6", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(7, "7", Resources.Load("_Number_Y2/number_y2_7", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(8, "8", Resources.Load("_Number_Y2/number_y2_8", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(9, "9", Resources.Load("_Number_Y2/number_y2_9", typeof(Texture2D)) as Texture2D);
        Number_Y2.Add(10, "$", Resources.Load("_Number_Y2/number_y2_$", typeof(Texture2D)) as Texture2D);
    }
    /// <summary>
    /// Unity may call OnGUI several times per frame, once per GUI event, and each call is forwarded
    /// to the window system.
    /// </summary>
    void OnGUI()
    {
        WinBase.Tick_OnGUI();
    }
    void Update()
    {
        // Window logic ticks before GUIBase.FrameMove within each frame.
        WinBase.Tick_Update();

        GUIBase.FrameMove();
    }

    // 오디오 클립 재생
    public static void PlaySound(string name)
    {
        // A name that was never loaded returns null and plays nothing. The effect volume is
        // reapplied from the options on each call.
        AudioClip clip = Sounds[name];
        if (clip != null)
        {
            Instance.snd.volume = DataHero.Option.Sound;
            Instance.snd.PlayOneShot(clip);
        }
    }

    public static bool IsPlayingBGM
    {
        get
        {
            // Throws if no Root has been enabled, because Instance is null.
            return Instance.bgm.isPlaying;
        }
    }

    public static void PlayBGM(string name)
    {
        // Replaces whatever clip the music source held and starts it from the beginning at the
        // current music option volume.
        Instance.bgm.clip = Sounds[name];
        Instance.bgm.volume = DataHero.Option.Music;
        Instance.bgm.Play();
    }

    public static void UpdateVolumn()
    {
        // Applies the current option volumes to both sources. Call this after the options change
        // so background music that is already playing picks them up.
        Instance.snd.volume = DataHero.Option.Sound;
        Instance.bgm.volume = DataHero.Option.Music;
    }

    // 오디오 BGM 정지
    public static void StopBGM()
    {
        // Stops playback only; the clip stays assigned, so IsPlayingBGM turns false.
        Instance.bgm.Stop();
    }

    // 드래그 박스 만들기
    public static GUI_DragBox CreateDragBox(int inst_id, int fingure_id, Vector3 parent_pos)
    {
        // Clones the PrebDragBox prefab of the singleton. The new drag box is initialised with the
        // given ids and parent position before it is returned to the caller, which then owns it.
        Transform trans = Instantiate(Instance.PrebDragBox) as Transform;
        GUI_DragBox drag_box = trans.GetComponent<GUI_DragBox>();
        drag_box.Init(inst_id, fingure_id, parent_pos);
        return drag_box;
    }
    
    // 게임 LOAD
    public static bool LoadData()
    {
        // Only iOS reads a save file. Every other platform returns false without touching the
        // tables.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                {
                    string strPath = GetDocPath();
                    string strFile = strPath + "data.xml";
                    // A missing file returns false, which leads OnEnable to create default
                    // records.
                    if (false == System.IO.File.Exists(strFile))
                    {
                        // 파일이 존재하지 않습니다.
                        return false;
                    }
                    // A second call after a successful load returns false instead of reloading, so
                    // the tables are read from the file at most once.
                    if (true == TableData.isLoad_SaveData)
                    {
                        return false;
                    }
                    // 파일 읽기
                    TableData.Load_SaveData_XML(strFile);
                    return true;
                }
            default:
                break;
        }

        return false;
    }
    // 게임 SAVE
    public static void SaveData()
    {
        // iOS writes the save tables to data.xml in the Documents folder, the same file LoadData
        // reads. The two web players start an asynchronous save coroutine only when the service
        // object is valid. All other platforms save nothing.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                {
                    string strPath = GetDocPath();
                    TableData.Save_SaveData_XML(strPath + "data.xml");
                }
                break;
            case RuntimePlatform.OSXWebPlayer:
            case RuntimePlatform.WindowsWebPlayer:
                {
                    if (Kongregate.isValid)
                    {
                        Kongregate.Instance.StartCoroutine(Kongregate.Instance.SaveData());
                    }
                }
                break;
            default:
                break;
        }
    }

    // 캐시 경로
    public static string GetCachePath()
    {
        // iOS Directory
        string strPath = Application.dataPath;
        // The path is derived from dataPath. For example, "/A/B/Game.app/Data" loses "/Data" to
        // become "/A/B/Game.app". The cut at the last "/" leaves "/A/B", and the suffix gives
        // "/A/B/Library/Caches/". If no "/" remains, LastIndexOf returns -1 and Substring throws
        // ArgumentOutOfRangeException.
        string strTemp = strPath.Replace("/Data", string.Empty);
        int i = strTemp.LastIndexOf("/");
        strTemp = strTemp.Substring(0, i);
        strTemp += "/Library/Caches/";
        return strTemp;
    }

    // 문서 경로
    public static string GetDocPath()
    {
        // iOS Directory
        string strPath = Application.dataPath;
        // The path is derived the same way as in GetCachePath, but ends in "/Documents/". For
        // example, "/A/B/Game.app/Data" becomes "/A/B/Documents/". LoadData and SaveData append
        // "data.xml" to it.
        string strTemp = strPath.Replace("/Data", string.Empty);
        int i = strTemp.LastIndexOf("/");
        strTemp = strTemp.Substring(0, i);
        strTemp += "/Documents/";
        return strTemp;
    }
}
