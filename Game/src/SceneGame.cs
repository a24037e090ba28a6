/*
 * Runs one round of the game scene as a state machine. Start plays the game BGM and enters START,
 * which resets the hero, zombie, ground, tiles, camera and HUD. The round then moves through
 * ANGLE, POWER and HIT to FLY, and Update moves on to RESULT once ObjectZombie reports DEAD.
 * SetState runs _OnLeaveState for the old state, stores the new one, then runs _OnEnterState, so
 * every GUI change is tied to a transition. GOTO_SHOP shows the loading GUI, and one frame later
 * Update moves to INIT, which loads the Shop scene.
 */
using System.Linq;
using UnityEngine;

public class SceneGame : MonoBehaviour
{
    public enum STATE
    {
        INIT,
        START,		// 게임 시작
        RESTART,
        ANGLE,		// 각도
        POWER,		// 파워
        HIT,
        FLY,		// 날리는 중
        RESULT,		// 결과
        GOTO_SHOP,
    }

    public Transform center_hero;
    public Transform center_zombie;

    private STATE m_State = STATE.INIT;
    public STATE State { get { return m_State; } }

    #region static interface 

     /// <summary>
     /// Points at the active scene only while it is enabled and is null again after OnDisable.
     /// </summary>
     static SceneGame msInstance = null;
     public static SceneGame Instance { get { return SceneGame.msInstance; } }

     #endregion

    private void OnEnable()
    {
        msInstance = this;

        // Reset on every enable, so the SetState(START) call in Start always passes the same-state
        // check.
        m_State = STATE.INIT;

        // Loads the Root scene on top of this one when no Root exists yet; Start then relies on
        // Root.PlayBGM.
        if (Root.Instance == null)
        {
            Application.LoadLevelAdditive("Root");
        }
    }

    private void OnDisable()
    {
        ObjectTile.Clear();

        msInstance = null;
    }

    // Use this for initialization
    void Start()
    {

        Root.PlayBGM("bgm_game");

        SetState(STATE.START);


    }

    // Update is called once per frame
    void Update()
    {
        // Update itself only advances RESTART, FLY and GOTO_SHOP; every other transition comes
        // through the public SetState.
        switch (m_State)
        {
            case STATE.START:
                {


                }

                break;
            case STATE.RESTART:

                // RESTART lasts a single frame: its enter hook has already run ResetGame, and this
                // moves straight on to aiming.
                SetState(STATE.ANGLE);

                break;

            case STATE.FLY:

                // Polled every frame while flying; the result screen opens on the first frame the
                // zombie's state is DEAD.
                if (ObjectZombie.Instance.State == ObjectZombie.STATE.DEAD)
                {
                    Instance.SetState(STATE.RESULT);
                }

                break;

            case STATE.GOTO_SHOP:

                // Leaving GOTO_SHOP is what loads the Shop scene, so the loading GUI shown when it
                // was entered gets one frame on screen first.
                SetState(STATE.INIT);
                break;
        }
    }

    #region Method

    public void SetState(STATE state)
    {
        if (state == this.m_State)
        {
            return;
        }

        // The leave hook still sees the old m_State, and the enter hook receives the previous
        // state as from.
        this._OnLeaveState(this.m_State, state);

        STATE from = this.m_State;
        this.m_State = state;

        this._OnEnterState(from, this.m_State);
    }

    void _OnEnterState(STATE from, STATE to)
    {
        switch (to)
        {
            case STATE.START:
                {
                    ResetGame();

                    GUI_Game_Shop.Instance.Show_FromRight();
                    GUI_Game_Start.Instance.Show_FromRight();

                }
                break;

            case STATE.RESTART:
                {
                    ResetGame();
                }

                break;

            case STATE.ANGLE:

                GUI_Game_Shop.Instance.Hide_Right();

                GUI_Game_Start.Instance.Hide_Right();

                GUI_Game_GaugeAngle.Instance.Show();


                break;

            case STATE.POWER:

                GUI_Game_GaugePower.Instance.FadeIn();
                

                break;
            case STATE.HIT:

                // With Degree 20 and Power 0.5 the camera stays on the hero for the hit; with
                // Degree 10 or Power 0.2 it turns to the zombie at once.
                if (GUI_Game_GaugeAngle.Instance.Degree > 15 && GUI_Game_GaugePower.Instance.Power > 0.3f)
                {
                }
                else
                {


                    Camera_Main.Instance.SetTarget(center_zombie);

                    ObjectTile.SetTarget(center_zombie, VIEW.ZOMBIE);
                }

                ObjectHero.Instance.SetState(ObjectHero.STATE.ATTACK);

                break;

            case STATE.FLY:
                // 카메라 세팅

                if (center_zombie != Camera_Main.Instance.GetTarget())
                {
                    Camera_Main.Instance.SetTarget(center_zombie);
                    ObjectTile.SetTarget(center_zombie, VIEW.ZOMBIE);

                }

                GUI_Game_GaugeAngle.Instance.Hide();
                GUI_Game_GaugePower.Instance.Hide();

                break;

            case STATE.RESULT:

                GUI_Result_Frame.Instance.Show();
                GUI_Result_Distance.Instance.Show();
                GUI_Result_Exp.Instance.Show();
                GUI_Result_Jewel.Instance.Show();
                GUI_Result_Money.Instance.Show();
                GUI_Result_Progress.Instance.Show();


				break;

			case STATE.GOTO_SHOP:

                GUI_Result_Frame.Instance.Hide();
                GUI_Result_Distance.Instance.Hide();
                GUI_Result_Exp.Instance.Hide();
                GUI_Result_Jewel.Instance.Hide();
                GUI_Result_Money.Instance.Hide();
                GUI_Result_Progress.Instance.Hide();
                GUI_Result_Shop.Instance.Hide();
                GUI_Result_Retry.Instance.Hide();
                GUI_Load_ToShop.Instance.Show();
                break;
        }
    }

    void _OnLeaveState(STATE from, STATE to)
    {
        switch (from)
        {
            case STATE.START:
                break;
            case STATE.RESTART:
                break;
            case STATE.ANGLE:
                break;
            case STATE.POWER:
                break;
            case STATE.HIT:
                break;
            case STATE.FLY:

                GUI_Game_Rage.Instance.Hide();

                break;

            case STATE.RESULT:


                // Leaving RESULT for any state clears the whole result screen, including the shop
                // and retry buttons.
                GUI_Result_Frame.Instance.Hide();
                GUI_Result_Distance.Instance.Hide();
                GUI_Result_Exp.Instance.Hide();
                GUI_Result_Jewel.Instance.Hide();
                GUI_Result_Money.Instance.Hide();
                GUI_Result_Progress.Instance.Hide();

                GUI_Result_Shop.Instance.Hide();
                GUI_Result_Retry.Instance.Hide();

                break;

            case STATE.GOTO_SHOP:

                Root.StopBGM();

                ObjectSuperMimic.Clear();
                ObjectZoneGround.Clear();

                Application.LoadLevel("Shop");
                break;
        }
    }

    void ResetGame()
    {
        // The actors and world are reset first, so the distance, height and money read from
        // ObjectZombie below are the reset values.
        ObjectZombie.Instance.Reset();
        ObjectHero.Instance.Reset();
        ObjectZoneGround.Reset();
        ObjectTile.Reset();

        // Tiles and camera start on the hero with the GROUND view; HIT or FLY later retargets both
        // to center_zombie.
        ObjectTile.SetTarget(center_hero, VIEW.GROUND);


        Camera_Main.Instance.SetTarget(center_hero);


        GUI_Game_Money.Instance.Show();
        GUI_Game_Height.Instance.Show();
        GUI_Game_Money.Instance.Show();
        GUI_Game_Distance.Instance.Show();

        GUI_Game_Distance.Number.SetNumber(ObjectZombie.Instance.Distance,
            ObjectNumber.ALIGN.CENTER,
            ObjectNumber.GROUP.BIG, true);

        GUI_Game_Height.Number.SetNumber(ObjectZombie.Instance.Height,
            ObjectNumber.ALIGN.CENTER,
            ObjectNumber.GROUP.BIG, true);

        GUI_Game_Money.Number.SetNumber(ObjectZombie.Score.Money,
            ObjectNumber.ALIGN.CENTER,
            ObjectNumber.GROUP.BIG, false);
    }
    #endregion
}
