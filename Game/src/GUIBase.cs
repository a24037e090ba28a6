/*
 * GUIBase is an abstract Unity component that treats a 3D mesh quad as a screen window and
 * measures it in pixels. It shows, hides, fades and slides the window, and it turns mouse or touch
 * input into click and drag callbacks for subclasses. Install must run first: it converts the mesh
 * size and local position into a pixel FrameRect, hides the renderer and children, and adds the
 * window to a static list. The static FrameMove then calls _Tick on each listed window every
 * frame. _Tick handles input while in SHOW, advances fades and slides by Time.deltaTime, and
 * re-syncs the transform and FrameRect through _UpdatePosition.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 功能：GUI基本類別
/// 描述：一個GUI是由一片3D Mesh所切出來的窗口，可以與用戶進行互動
///       可以進行顯示、隱藏、移動、渐变顯示、渐变隱藏等基本動作
/// </summary>
public abstract class GUIBase : MonoBehaviour
{
	/// <summary>
	/// On iPhone, this is the finger that began a touch inside the window; -1 means no finger is
	/// tracked. Show and hide calls reset it, and so does a touch-up.
	/// </summary>
	private int mFingureID = -1;
	/// <summary>
	/// Last known position of the tracked finger. On iPhone, click callbacks use it in place of the
	/// mouse position.
	/// </summary>
	private Vector2 mFingurePos = new Vector2();
	private MeshRenderer mRenderer;
	
	private	GUI_STATE mState;
	private bool mWasMouseOver;
	private bool mWasClicked;
	/// <summary>
	/// Window area in screen pixels, in the same space as Input.mousePosition and touch positions,
	/// so it can be hit-tested against them directly.
	/// </summary>
	private Rect mFrameRect = new Rect();
	private GUI_DragBox mDragBox;
	private bool mWasDraged;
	private bool mIsDragDrop;

	/// <summary>
	/// Screen size seen by the last _UpdatePosition; a resting window recomputes its geometry only
	/// when this differs.
	/// </summary>
	private float mOldScreenWidth;
	private float mOldScreenHeight;
	/// <summary>
	/// Mesh size in world units, set by either Install overload.
	/// </summary>
	private float mMeshWidth;
	private float mMeshHeight;
	/// <summary>
	/// Holds the camera_size passed to Install; pixels are world units divided by this, times half
	/// of Screen.height. Example: size 5 and height 640 give 64 pixels per unit.
	/// </summary>
	private float mHalfCamHeight;

	/// <summary>
	/// Pixel width, height and centre, recomputed from the mesh size and current position on every
	/// _UpdatePosition.
	/// </summary>
	public float mWidth;
	public float mHeight;
	public float mCenterX;
	public float mCenterY;

	private float mPosX;
	private float mPosY;
	/// <summary>
	/// Bottom-left pixel corner at Install time; the slide start and end points are measured from
	/// it.
	/// </summary>
	private float mInitPosX;
	private float mInitPosY;
	/// <summary>
	/// Local position at Install time; every slide is a pixel offset added to it.
	/// </summary>
	private Vector3 mInitPos;

	/// <summary>
	/// Current slide offset in pixels from the installed position; it is zero whenever the window
	/// rests.
	/// </summary>
	private float mDeltaX;
	private float mDeltaY;
	/// <summary>
	/// Fade progress from 0 to 1, moved by one unit per second of Time.deltaTime.
	/// </summary>
	private float mAlpha = 1.0f;
	/// <summary>
	/// Alpha ceiling for each material, which fades never exceed; SetAlpha updates it.
	/// </summary>
	private float[] mMaxAlpha;

	/// <summary>
	/// When true, _Tick skips input handling and the TouchedWindow and TouchedDragWindow lookups
	/// pass over this window.
	/// </summary>
	private bool mIgnoreMouseEvent = false;

	/// <summary>
	/// Installed windows in install order; FrameMove ticks them, and the first overlapping match
	/// wins in the touched-window lookups.
	/// </summary>
	private static List<GUIBase> msWinList = new List<GUIBase>();

	// MeshRenderer
	public MeshRenderer Renderer
	{
		get { return mRenderer; }
	}

	// State
	public GUI_STATE State
	{
		get { return mState; }
	}

	// IsClicked
	public bool IsClicked
	{
		get{ return mWasClicked; }
	}

	// 是否忽略滑鼠事件
	public void IgnoreMouseEvent(bool value)
	{
		mIgnoreMouseEvent = value;
	}

	// 窗口區域
	public Rect FrameRect
	{
		get { return mFrameRect; }
	}

	// Width
	public float Width
	{
		get { return mWidth; }
	}

	// Height
	public float Height
	{
		get { return mHeight; }
	}

	//  CenterX
	public float CenterX
	{
		get { return mCenterX; }
	}

	// CenterY
	public float CenterY
	{
		get { return mCenterY; }
	}

	// PosX
	public float PosX
	{
		get { return mPosX; }
	}

	// PosY
	public float PosY
	{
		get { return mPosY; }
	}

	/// <summary>
	/// Called once per Install, after the pixel geometry and list entry are set but before the
	/// children are deactivated.
	/// </summary>
	protected abstract void OnInit();

	/// <summary>
	/// Mesh size is the unit size multiplied by the given width and height, ignoring the transform
	/// scale.
	/// </summary>
	public void Install(float width, float height, float unit_width, float unit_height, float camera_size)
	{
		mMeshWidth = unit_width * width;
		mMeshHeight = unit_height * height;
		_Install(camera_size);
	}

	/// <summary>
	/// Mesh size comes from the transform scale; Z_is_Up reads the height from the z scale instead
	/// of the y scale.
	/// </summary>
	public void Install(float unit_width, float unit_height, float camera_size, bool Z_is_Up = false)
	{
		mMeshWidth = unit_width * transform.localScale.x;
		if (Z_is_Up)
			mMeshHeight = unit_height * transform.localScale.z;
		else
			mMeshHeight = unit_height * transform.localScale.y;
		_Install(camera_size);
	}

	/// <summary>
	/// The centre assumes the local origin sits at the screen centre. Example: a 960x640 screen,
	/// size 5 and local x 2 give a centre x of 480 + 2/5*640*0.5 = 608.
	/// </summary>
	private void _Install(float camera_size)
	{
		mHalfCamHeight = camera_size;
		mWidth = mMeshWidth / mHalfCamHeight * 0.5f * Screen.height;
		mHeight = mMeshHeight / mHalfCamHeight * 0.5f * Screen.height;
		
		mRenderer = gameObject.GetComponent<MeshRenderer>();
		if (mRenderer != null)
			mRenderer.enabled = false;
		
		mState = GUI_STATE.HIDE;
		mWasMouseOver = false;
		mWasClicked = false;
		mOldScreenWidth = Screen.width;
		mOldScreenHeight = Screen.height;

		mCenterX = (float)Screen.width * 0.5f + transform.localPosition.x / mHalfCamHeight * (float)Screen.height * 0.5f;
		mCenterY = (float)Screen.height * 0.5f + transform.localPosition.y / mHalfCamHeight * (float)Screen.height * 0.5f;
		mPosX = mCenterX - mWidth * 0.5f;
		mPosY = mCenterY - mHeight * 0.5f;
		mFrameRect.x = mPosX;
		mFrameRect.y = mPosY;
		mFrameRect.width = mWidth;
		mFrameRect.height = mHeight;

		mInitPosX = mPosX;
		mInitPosY = mPosY;
		mInitPos = transform.localPosition;
		mAlpha = 1.0f;
		// Each material starts with a ceiling of 1; Show and the other show calls index this
		// array, so they need Install to have run.
		if (this.renderer != null)
			mMaxAlpha = new float[this.renderer.materials.Length];
		else
			mMaxAlpha = null;
		if (mMaxAlpha != null)
		{
			for (int i=0; i<mMaxAlpha.Length; i++)
				mMaxAlpha[i] = 1.0f;
		}

		// The Contains check stops a second Install from ticking the window twice per frame.
		if (!msWinList.Contains(this))
			msWinList.Add(this);
		
		OnInit();
	
		// Children start inactive; the show calls reactivate the whole tree with
		// SetActiveRecursively(true).
		for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
		{
			Transform child = transform.GetChild(i);
			child.gameObject.SetActiveRecursively(false);
		}

		_UpdatePosition();
	}

	/// <summary>
	/// Only stops FrameMove ticking and the lookups; it does not hide the window or change its
	/// state.
	/// </summary>
	public void UnInstall()
	{
		if (msWinList.Contains(this))
			msWinList.Remove(this);
	}
	
	#region 顯示與隱藏
	
	// 是否顯示中
	public bool IsShow()
	{
		// Slide-in states count as shown, so a Hide_* call can reverse them; FADE_IN and FADE_OUT
		// do not count.
		switch (mState)
		{
		case GUI_STATE.SHOW:
		case GUI_STATE.SHOW_FROM_LEFT:
		case GUI_STATE.SHOW_FROM_RIGHT:
		case GUI_STATE.SHOW_FROM_TOP:
		case GUI_STATE.SHOW_FROM_BOTTOM:
		case GUI_STATE.SHOW_FROM_CORNER:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// True during any slide; the show and hide calls use it to keep the current offset, so a
	/// reversed slide continues from where it is.
	/// </summary>
	public bool IsMove()
	{
		switch (mState)
		{
		case GUI_STATE.SHOW_FROM_LEFT:
		case GUI_STATE.SHOW_FROM_RIGHT:
		case GUI_STATE.SHOW_FROM_TOP:
		case GUI_STATE.SHOW_FROM_BOTTOM:
		case GUI_STATE.SHOW_FROM_CORNER:
		case GUI_STATE.HIDE_LEFT:
		case GUI_STATE.HIDE_RIGHT:
		case GUI_STATE.HIDE_TOP:
		case GUI_STATE.HIDE_BOTTOM:
		case GUI_STATE.HIDE_CORNER:
			return true;
		default:
			return false;
		}
	}

	// 直接顯示出來
	public void Show()
	{
		// Restores every material to its ceiling. If the window is not already in SHOW, it becomes
		// SHOW at once and fires OnShowing and then OnShow within this call.
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}
		if (mState != GUI_STATE.SHOW)
		{
			mWasMouseOver = false;
			mWasClicked = false;
			mFingureID = -1;
			// A slide cut short ends at rest, as the slide itself would.
			if (IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				_UpdatePosition();
			}
			mState = GUI_STATE.SHOW;
			gameObject.SetActiveRecursively(true);
			OnShowing();
			OnShow();
		}
	}
	
	// 直接隱藏
	public void Hide()
	{
		// Runs even when the window is already hidden, so OnHiding and OnHide fire again. Only the
		// children are deactivated; the window's own GameObject stays active.
		if (this.renderer != null)
		{
			this.renderer.enabled = false;
		}
		mWasMouseOver = false;
		mWasClicked = false;
		mFingureID = -1;
		if (IsMove())
		{
			mDeltaX = 0.0f;
			mDeltaY = 0.0f;
			_UpdatePosition();
		}
		mState = GUI_STATE.HIDE;

		for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
		{
			Transform child = transform.GetChild(i);
			child.gameObject.SetActiveRecursively(false);
		}
		OnHiding();
		OnHide();
	}

	// 逐漸顯示出來
	public void FadeIn()
	{
		// Enters FADE_IN with progress 0; _Tick then raises the alpha for about one second before
		// switching to SHOW and calling OnShow.
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}
		if (mState != GUI_STATE.SHOW)
		{
			mWasMouseOver = false;
			mWasClicked = false;
			mFingureID = -1;
			mState = GUI_STATE.FADE_IN;
			mAlpha = 0.0f;
			gameObject.SetActiveRecursively(true);
			OnShowing();
		}
	}

	// 逐漸隱藏
	public void FadeOut()
	{
		// Always restarts from full alpha, even in the middle of a fade-in. _Tick disables the
		// renderer and calls OnHide once the alpha reaches 0.
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}

		mWasMouseOver = false;
		mWasClicked = false;
		mFingureID = -1;
		mState = GUI_STATE.FADE_OUT;
		mAlpha = 1.0f;

		for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
		{
			Transform child = transform.GetChild(i);
			child.gameObject.SetActiveRecursively(false);
		}
		OnHiding();
	}

	/// <summary>
	/// The starting offset puts the window's bottom edge on the top of the screen. Example: height
	/// 640 and initial y 200 give 440; _Tick lowers it to 0.
	/// </summary>
	public void Show_FromTop()
	{
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}
		if (mState != GUI_STATE.SHOW)
		{
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = Screen.height - mInitPosY;
			}
			mFingureID = -1;
			mState = GUI_STATE.SHOW_FROM_TOP;
			gameObject.SetActiveRecursively(true);
			OnShowing();
		}
	}

	/// <summary>
	/// Accepted only from shown states. _Tick raises the offset until the bottom edge reaches the
	/// top of the screen, then enters HIDE and calls OnHide.
	/// </summary>
	public void Hide_Top()
	{
		if (IsShow())
		{
			if (this.renderer != null)
			{
				this.renderer.enabled = true;
				for (int i=0; i<this.renderer.materials.Length; i++)
					SetAlpha(i, mMaxAlpha[i]);
			}
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
			}
			mFingureID = -1;
			mState = GUI_STATE.HIDE_TOP;
			for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
			{
				Transform child = transform.GetChild(i);
				child.gameObject.SetActiveRecursively(false);
			}
			OnHiding();
		}
	}

	/// <summary>
	/// The offset -height - initial y puts the top edge at y 0. Example: height 100 and initial y
	/// 50 give -150.
	/// </summary>
	public void Show_FromBottom()
	{
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}
		if (mState != GUI_STATE.SHOW)
		{
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = -mHeight - mInitPosY;
			}
			mFingureID = -1;
			mState = GUI_STATE.SHOW_FROM_BOTTOM;
			gameObject.SetActiveRecursively(true);
			OnShowing();
		}
	}

	/// <summary>
	/// The slide finishes once the top edge, initial y + offset + height, drops below 0.
	/// </summary>
	public void Hide_Bottom()
	{
		if (IsShow())
		{
			if (this.renderer != null)
			{
				this.renderer.enabled = true;
				for (int i=0; i<this.renderer.materials.Length; i++)
					SetAlpha(i, mMaxAlpha[i]);
			}
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
			}
			mFingureID = -1;
			mState = GUI_STATE.HIDE_BOTTOM;
			for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
			{
				Transform child = transform.GetChild(i);
				child.gameObject.SetActiveRecursively(false);
			}
			OnHiding();
		}
	}

	/// <summary>
	/// The offset Screen.width - initial x puts the left edge on the right side of the screen. The
	/// trailing _Tick advances the slide one step at once.
	/// </summary>
	public void Show_FromRight()
	{
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}
		if (mState != GUI_STATE.SHOW)
		{
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = (float)Screen.width - mInitPosX;
				mDeltaY = 0.0f;
			}
			mFingureID = -1;
			mState = GUI_STATE.SHOW_FROM_RIGHT;
			gameObject.SetActiveRecursively(true);
			OnShowing();
		}
		_Tick();
	}
	
	/// <summary>
	/// The slide finishes once the left edge, initial x + offset, reaches Screen.width.
	/// </summary>
	public void Hide_Right()
	{
		if (IsShow())
		{
			if (this.renderer != null)
			{
				this.renderer.enabled = true;
				for (int i=0; i<this.renderer.materials.Length; i++)
					SetAlpha(i, mMaxAlpha[i]);
			}
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
			}
			mFingureID = -1;
			mState = GUI_STATE.HIDE_RIGHT;
			for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
			{
				Transform child = transform.GetChild(i);
				child.gameObject.SetActiveRecursively(false);
			}
			OnHiding();
			_Tick();
		}
	}
	
	/// <summary>
	/// The offset -initial x - Width puts the right edge at x 0. Example: x 100 and width 200 give
	/// -300.
	/// </summary>
	public void Show_FromLeft()
	{
		if (this.renderer != null)
		{
			this.renderer.enabled = true;
			for (int i=0; i<this.renderer.materials.Length; i++)
				SetAlpha(i, mMaxAlpha[i]);
		}
		if (mState != GUI_STATE.SHOW)
		{
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = -mInitPosX - Width;
				mDeltaY = 0.0f;
			}
			mFingureID = -1;
			mState = GUI_STATE.SHOW_FROM_LEFT;
			gameObject.SetActiveRecursively(true);
			OnShowing();
		}
		_Tick();
	}
	
	/// <summary>
	/// The slide finishes once the right edge, initial x + offset + Width, is at or left of 0.
	/// </summary>
	public void Hide_Left()
	{
		if (IsShow())
		{
			if (this.renderer != null)
			{
				this.renderer.enabled = true;
				for (int i=0; i<this.renderer.materials.Length; i++)
					SetAlpha(i, mMaxAlpha[i]);
			}
			mWasMouseOver = false;
			mWasClicked = false;
			if (!IsMove())
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
			}
			mFingureID = -1;
			mState = GUI_STATE.HIDE_LEFT;
			for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
			{
				Transform child = transform.GetChild(i);
				child.gameObject.SetActiveRecursively(false);
			}
			OnHiding();
			_Tick();
		}
	}
	#endregion
	
	#region 處理滑鼠或手指碰觸事件
	/// <summary>
	/// On iPhone, a tracked finger decides alone, and a lifted finger gives false. With no tracked
	/// finger, any touch inside counts and one in its Began phase becomes the tracked finger.
	/// Elsewhere the mouse only has to hover.
	/// </summary>
	public bool IsTouched()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (mFingureID != -1)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					if (mFingureID == touch.fingerId)
					{
						mFingurePos = touch.position;
						if (FrameRect.Contains(touch.position))
							return true;
						else
							return false;
					}
				}
			}
			else
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					if (FrameRect.Contains(touch.position))
					{
						if (touch.phase == TouchPhase.Began)
						{
							mFingureID = touch.fingerId;
							mFingurePos = touch.position;
						}
						return true;
					}
				}
			}
		}
		else
		{
			if (FrameRect.Contains(Input.mousePosition))
				return true;
		}
		return false;
	}	

	/// <summary>
	/// On iPhone, only the tracked finger's Began counts, so IsTouched must have captured it
	/// earlier in the same frame; elsewhere, the left button pressed this frame counts.
	/// </summary>
	private bool _IsTouchDown()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began &&
				touch.fingerId == mFingureID)
				{
					return true;
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when the tracked finger ends or is cancelled, or, off iPhone, when the left button is
	/// released this frame.
	/// </summary>
	private bool _IsTouchUp()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Ended ||
				touch.phase == TouchPhase.Canceled)
				{
					if (touch.fingerId == mFingureID)
					{
						return true;
					}
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			return true;
		}
		return false;
	}

	#endregion

	// 每個frame執行一次
	private void _Tick()
	{
		// The state is captured before it advances, so the frame on which a fade or slide ends
		// still re-syncs the position at the bottom.
		GUI_STATE oldState = State;

		if (State == GUI_STATE.SHOW && !mIgnoreMouseEvent)
		{
			// Input counts as inside only while the pointer is within FrameRect and
			// WinBase.IsMouseOver is false.
			if (IsTouched() && !WinBase.IsMouseOver)
			{
				// While pressed, OnClickMove reports the pointer every frame.
				if (mWasClicked)
				{
					if (Application.platform != RuntimePlatform.IPhonePlayer)
						OnClickMove(Input.mousePosition.x, Input.mousePosition.y);
					else
						OnClickMove(mFingurePos.x, mFingurePos.y);
				}

				if (!mWasMouseOver)
				{
					mWasMouseOver = true;
					OnMouseEnter();
				}

				// A press fires OnClicking once; mWasClicked blocks repeats until the release.
				if (_IsTouchDown())
				{
					if (!mWasClicked)
					{
						mWasClicked = true;
						if (Application.platform != RuntimePlatform.IPhonePlayer)
							OnClicking(Input.mousePosition.x, Input.mousePosition.y);
						else
							OnClicking(mFingurePos.x, mFingurePos.y);
					}
				}
				else if (_IsTouchUp())
				{
					// A release inside gives a final OnClickMove and then OnClick(true); an open
					// drag ends, and releasing its box delivers it to the window under it.
					mFingureID = -1;
					if (mWasClicked)
					{
						if (Application.platform != RuntimePlatform.IPhonePlayer)
							OnClickMove(Input.mousePosition.x, Input.mousePosition.y);
						else
							OnClickMove(mFingurePos.x, mFingurePos.y);

						mWasClicked = false;
						OnClick(true);
					}

					if (mWasDraged)
					{
						mWasDraged = false;
						OnDragEnd();
						mDragBox.Release();
						mDragBox = null;
					}
				}				
			}
			else
			{
				if (mWasClicked)
				{
					if (Application.platform != RuntimePlatform.IPhonePlayer)
						OnClickMove(Input.mousePosition.x, Input.mousePosition.y);
					else
						OnClickMove(mFingurePos.x, mFingurePos.y);
				}

				if (mWasMouseOver)
				{
					mWasMouseOver = false;
					OnMouseLeave();
				}

				// A drag starts only when a press on a drag-enabled window moves outside it; the
				// box starts at the window's position and follows the same finger.
				if (mIsDragDrop && mWasClicked && !mWasDraged)
				{
					mWasDraged = true;
					mDragBox = Root.CreateDragBox(gameObject.GetInstanceID(), mFingureID, transform.position);
					OnDragStart();
				}

				// A release outside reports OnClick(false).
				if (_IsTouchUp())
				{
					mFingureID = -1;
					if (mWasClicked)
					{
						if (Application.platform != RuntimePlatform.IPhonePlayer)
							OnClickMove(Input.mousePosition.x, Input.mousePosition.y);
						else
							OnClickMove(mFingurePos.x, mFingurePos.y);

						mWasClicked = false;
						OnClick(false);
					}

					if (mWasDraged)
					{
						mWasDraged = false;
						OnDragEnd();
						mDragBox.Release();
						mDragBox = null;
					}
				}
			}
		}
		// A drag still held when the window stops taking input (hidden, hiding) ends here.
		else if (mWasDraged)
		{
			mWasDraged = false;
			OnDragEnd();
			mDragBox.Release();
			mDragBox = null;
		}

		switch (mState)
		{
		case GUI_STATE.FADE_IN:
			// Each material shows the smaller of its ceiling and the progress; a ceiling of 0.5 is
			// reached after 0.5 s, but SHOW still waits for the full second.
			mAlpha = Mathf.Min(1.0f, mAlpha + Time.deltaTime);
			if (this.renderer != null)
			{
				for (int i=0; i<this.renderer.materials.Length; i++)
				{
					Color color = this.renderer.materials[i].color;
					color.a = Mathf.Min(mMaxAlpha[i], mAlpha);
					this.renderer.materials[i].color = color;
				}
			}
			// Exact equality holds because Mathf.Min returns 1.0 itself once the sum passes it.
			if (mAlpha == 1.0f)
			{
				mState = GUI_STATE.SHOW;
				OnShow();
			}
			break;
		case GUI_STATE.FADE_OUT:
			mAlpha = Mathf.Max(0.0f, mAlpha - Time.deltaTime);
			if (this.renderer != null)
			{
				for (int i=0; i<this.renderer.materials.Length; i++)
				{
					Color color = this.renderer.materials[i].color;
					color.a = Mathf.Min(mMaxAlpha[i], mAlpha);
					this.renderer.materials[i].color = color;
				}
			}
			if (mAlpha == 0.0f)
			{
				mState = GUI_STATE.HIDE;
				if (mRenderer != null)
					mRenderer.enabled = false;
				OnHide();
			}
			break;
		case GUI_STATE.HIDE:
			break;
		case GUI_STATE.SHOW:
			break;
		case GUI_STATE.SHOW_FROM_LEFT:
			// Horizontal slides move Screen.width pixels per second; an offset of -300 on a
			// 960-wide screen takes about 0.31 s.
			mDeltaX += Screen.width * Time.deltaTime;
			if (mDeltaX >= 0.0f)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.SHOW;
				OnShow();
			}
			break;
		case GUI_STATE.HIDE_LEFT:
			mDeltaX -= Screen.width * Time.deltaTime;
			if (mDeltaX + mInitPosX + Width <= 0.0f)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.HIDE;
				if (mRenderer != null)
					mRenderer.enabled = false;
				OnHide();
			}
			break;
		case GUI_STATE.SHOW_FROM_RIGHT:
			mDeltaX -= Screen.width * Time.deltaTime;
			if (mDeltaX <= 0.0f)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.SHOW;
				OnShow();
			}
			break;
		case GUI_STATE.HIDE_RIGHT:
			mDeltaX += Screen.width * Time.deltaTime;
			if (mDeltaX + mInitPosX >= Screen.width)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.HIDE;
				if (mRenderer != null)
					mRenderer.enabled = false;
				OnHide();
			}
			break;
		case GUI_STATE.SHOW_FROM_TOP:
			mDeltaY -= Screen.width * Time.deltaTime;
			if (mDeltaY <= 0.0f)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.SHOW;
				OnShow();
			}
			break;
		case GUI_STATE.HIDE_TOP:
			mDeltaY += Screen.height * Time.deltaTime;
			if (mDeltaY + mInitPosY >= Screen.height)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.HIDE;
				if (mRenderer != null)
					mRenderer.enabled = false;
				OnHide();
			}
			break;
		case GUI_STATE.SHOW_FROM_BOTTOM:
			mDeltaY += Screen.width * Time.deltaTime;
			if (mDeltaY >= 0.0f)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.SHOW;
				OnShow();
			}
			break;
		case GUI_STATE.HIDE_BOTTOM:
			mDeltaY -= Screen.height * Time.deltaTime;
			if (mDeltaY + mInitPosY + mHeight < 0.0f)
			{
				mDeltaX = 0.0f;
				mDeltaY = 0.0f;
				mState = GUI_STATE.HIDE;
				if (mRenderer != null)
					mRenderer.enabled = false;
				OnHide();
			}
			break;
		default:
			break;
		}

		// A resting window re-syncs only after a screen resize; during fades and slides it
		// re-syncs every tick.
		if (oldState == GUI_STATE.SHOW ||
			oldState == GUI_STATE.HIDE)
		{
			if (mOldScreenHeight != Screen.height ||
			    mOldScreenWidth != Screen.width)
				_UpdatePosition();
		}
		else
		{
			_UpdatePosition();
		}
	}

	/// <summary>
	/// Converts the pixel offset back to world units with 2*size/Screen.height (440 px at height
	/// 640 and size 5 gives 6.875) and rebuilds the pixel geometry from that position.
	/// </summary>
	private void _UpdatePosition()
	{
		Vector3 pos = mInitPos;
		pos.x += mDeltaX / Screen.height * 2 * mHalfCamHeight;
		pos.y += mDeltaY / Screen.height * 2 * mHalfCamHeight;
		transform.localPosition = pos;

		mOldScreenWidth = Screen.width;
		mOldScreenHeight = Screen.height;

		mWidth = mMeshWidth / mHalfCamHeight * 0.5f * Screen.height;
		mHeight = mMeshHeight / mHalfCamHeight * 0.5f * Screen.height;
		
		mCenterX = (float)Screen.width * 0.5f + pos.x / mHalfCamHeight * (float)Screen.height * 0.5f;
		mCenterY = (float)Screen.height * 0.5f + pos.y / mHalfCamHeight * (float)Screen.height * 0.5f;
		mPosX = mCenterX - mWidth * 0.5f;
		mPosY = mCenterY - mHeight * 0.5f;
		// pos already includes the delta.
		mFrameRect.x = mPosX;
		mFrameRect.y = mPosY;
		mFrameRect.width = mWidth;
		mFrameRect.height = mHeight;
	}
		
	//------------
	// 事件屬性
	//------------
	protected abstract void OnShowing();
	/// <summary>
	/// Subclass callbacks: the show calls fire OnShowing on start and OnShow on arrival, and the
	/// hide calls fire OnHiding and OnHide the same way. The drop-target calls come from
	/// GUI_DragBox.
	/// </summary>
	protected abstract void OnShow();
	protected abstract void OnHiding();
	protected abstract void OnHide();
	protected abstract void OnMouseEnter();
	protected abstract void OnMouseLeave();
	protected abstract void OnClicking(float x, float y);
	protected abstract void OnClickMove(float x, float y);
	protected abstract void OnClick(bool success);
	public abstract void OnDragStart();
	public abstract void OnDragEnd();
	public abstract void OnDragEnter(GUI_DragBox box);
	public abstract void OnDragLeave(GUI_DragBox box);
	public abstract void OnDragReceive(GUI_DragBox box);
	
	/// <summary>
	/// Out-of-range indices are ignored. The shown alpha is clamped to 0..1, but the unclamped
	/// value is stored as the ceiling.
	/// </summary>
	public void SetAlpha(int index, float alpha)
	{
		if (Renderer != null && index < Renderer.materials.Length)
		{
			Material mat = Renderer.materials[index];
			Color color = mat.GetColor("_Color");
			color.a = Mathf.Max(0.0f, Mathf.Min(1.0f, alpha));
			mat.SetColor("_Color", color);
			mMaxAlpha[index] = alpha;
		}
	}
	
	/// <summary>
	/// Allows drags to start from this window and makes it a drop target through TouchedDragWindow.
	/// </summary>
	public void EnableDragDrop(bool value)
	{
		mIsDragDrop = value;
	}
	
	/// <summary>
	/// Must be called once per frame. Callbacks run inside this loop must not Install or UnInstall
	/// a window, because changing a List during foreach throws.
	/// </summary>
	public static void FrameMove()
	{
		foreach (GUIBase win in msWinList)
		{
			win._Tick();
		}
	}

	/// <summary>
	/// Returns the first shown, input-accepting window under the pointer, or null. On iPhone the
	/// IsTouched call may capture a finger.
	/// </summary>
	public static GUIBase TouchedWindow
	{
		get
		{
			foreach (GUIBase win in msWinList)
			{
				if (!win.IsShow() || win.mIgnoreMouseEvent)
					continue;
				
				if (win.IsTouched())
					return win;
			}
			return null;
		}
	}

	/// <summary>
	/// Same as TouchedWindow but limited to drag-enabled windows; GUI_DragBox uses it to find drop
	/// targets.
	/// </summary>
	public static GUIBase TouchedDragWindow
	{
		get
		{
			foreach (GUIBase win in msWinList)
			{
				if (!win.IsShow() || !win.mIsDragDrop || win.mIgnoreMouseEvent)
					continue;
				
				if (win.IsTouched())
					return win;
			}
			return null;
		}
	}

}
