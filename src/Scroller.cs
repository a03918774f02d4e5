using UnityEngine;

/// <summary>
/// This script, when attached to a panel, will make its contents scrollable.
/// IMPORTANT: This script expects the DEPTH of this object to be set to 0! When you add it, make sure that's the case.
/// It doesn't use a scroll view, it just clips the contents of the panel that this script was attached to.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
[AddComponentMenu("TextChat/Scrollable Panel")]
public class Scroller : MonoBehaviour
{
	public enum ShowCondition
	{
		Always,
		OnlyIfNeeded,
		WhenDragging,
	}
	/// <summary>
	/// Whether the contents of the panel are kept within the panel's bounds.
	/// </summary>

	public bool restrictWithinPanel = true;

	/// <summary>
	/// How much momentum gets applied when the press is released after dragging.
	/// </summary>

	public float momentumAmount = 35f;
	
	/// <summary>
	/// How much to move the view with the scroll wheel.
	/// </summary>
	public float scrollWheelFactor;

	/// <summary>
	/// Relative position used when the panel's position is reset.
	/// </summary>

	public Vector2 relativePositionOnReset = Vector2.zero;

	/// <summary>
	/// Scroll bar that will be updated based on the position of the panel.
	/// </summary>

	public UIScrollBar verticalScrollBar;

	/// <summary>
	/// Whether scroll bars will be shown (always/never), or only if the panel's movement is restricted.
	/// </summary>

	public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
	
	/// <summary>
	/// Allow the user to mess with clipping ranges on the panel
	/// </summary>
	public bool repositionClipping = false;
	
    /// <summary>
    /// Used to scale the content of the panel when using a scrollwheel (coupling of scroll wheel factor and calculated scale factor)
    /// </summary>
    public Vector3 scale = Vector3.one;

	Transform mTrans;
	UIPanel mPanel;
	Plane mPlane;
	Vector3 mLastPos;
	bool mPressed = false;
	Vector3 mMomentum = Vector3.zero;
	float mScroll = 0f;
	Bounds mBounds;
	/// <summary>
	/// -10 means no drag is active. LateUpdate checks it for the WhenDragging condition.
	/// </summary>
	int mDragID = -10;
	bool mCalculatedBounds = false;
	bool mShouldMove = false;
	/// <summary>
	/// Set while this script writes scrollbar values, so OnVerticalBar does not feed them back into
	/// SetDragAmount.
	/// </summary>
	bool mIgnoreCallbacks = false;

	/// <summary>
	/// Panel providing the clipping information.
	/// </summary>

	public UIPanel panel { get { return mPanel; } }

	/// <summary>
	/// Calculates the bounds of all widgets under this panel.
	/// </summary>

	public Bounds bounds
	{
		get
		{
			// Bounds are cached. Set mCalculatedBounds to false to force a recalculation after the
			// content changes.
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
			}
			return mBounds;
		}
	}

	/// <summary>
	/// Whether the contents of the panel can be moved vertically.
	/// </summary>

	public bool shouldMoveVertically
	{
		get
		{
			float size = bounds.size.y;
			// Soft clipping adds clipSoftness on both edges, so the height compared with
			// clipRange.w is the content height plus twice the softness.
			if (mPanel.clipping == UIDrawCall.Clipping.SoftClip) size += mPanel.clipSoftness.y * 2f;
			return size > mPanel.clipRange.w;
		}
	}

	/// <summary>
	/// Whether the content of the panel can be moved.
	/// </summary>

	bool shouldMove
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();

			Vector4 clip = mPanel.clipRange;
			Bounds b = bounds;

			// A zero clip size is treated as unclipped and falls back to the screen dimension.
			float hx = (clip.z == 0f) ? Screen.width : clip.z * 0.5f;
			float hy = (clip.w == 0f) ? Screen.height : clip.w * 0.5f;

			// An axis with zero scale is not tested, so content can only count as movable on an
			// unlocked axis.
			if (!Mathf.Approximately(scale.x, 0f))
			{
				if (b.min.x < clip.x - hx) return true;
				if (b.max.x > clip.x + hx) return true;
			}

			if (!Mathf.Approximately(scale.y, 0f))
			{
				if (b.min.y < clip.y - hy) return true;
				if (b.max.y > clip.y + hy) return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Current momentum, exposed just in case it's needed.
	/// </summary>

	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		// Setting momentum also marks the panel as movable, so LateUpdate will apply it.
		set { mMomentum = value; mShouldMove = true; }
	}

	/// <summary>
	/// Cache the transform and the panel.
	/// </summary>

	void Awake ()
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
	}

	/// <summary>
	/// Make sure that the scroll bars have values at startup.
	/// </summary>

	void Start ()
	{
		UpdateScrollbars(true);

		if (verticalScrollBar != null)
		{
			verticalScrollBar.onChange += OnVerticalBar;
			verticalScrollBar.alpha = (showScrollBars == ShowCondition.Always || shouldMoveVertically) ? 1f : 0f;
		}
	}

	/// <summary>
	/// Restrict the panel's contents to be within the panel's bounds.
	/// </summary>

	public bool RestrictWithinBounds (bool instant)
	{
		Vector3 constraint = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
		// Offsets of 0.001 or less count as already inside. A correction clears momentum and
		// scroll so they cannot push the content back out.
		if (constraint.magnitude > 0.001f)
		{
			MoveRelative(constraint);
            mMomentum = Vector3.zero;
            mScroll = 0f;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Update the values of the associated scroll bars.
	/// </summary>

	public void UpdateScrollbars (bool recalculateBounds)
	{
		if (mPanel == null) return;

		if (verticalScrollBar != null)
		{
			if (recalculateBounds)
			{
				mCalculatedBounds = false;
				mShouldMove = shouldMove;
			}
			Bounds b = bounds;
			Vector2 bmin = b.min;
			Vector2 bmax = b.max;

			if (mPanel.clipping == UIDrawCall.Clipping.SoftClip)
			{
				Vector2 offset = mPanel.clipSoftness;
				bmin -= offset;
				bmax += offset;
			}

			// bmax.y > bmin.y guards the division by contentHeight.
			if (verticalScrollBar != null && bmax.y > bmin.y)
			{
				Vector4 clip = mPanel.clipRange;
				float hy = clip.w * 0.5f;
				float viewTop = clip.y - hy;
				float viewBottom = clip.y + hy;
				float maxBarSize = clip.w;
				float contentHeight = bmax.y - bmin.y;

				// Example: a clip height of 200 with content of 800 gives a bar size of 0.25. The
				// clamp keeps the thumb at least 0.035 for very long content.
				float ratioY = maxBarSize / contentHeight;

				// topPos and bottomPos are the amounts of content beyond each view edge. With 300
				// on one side and 100 on the other, ratioPos is 0.75.
				float topPos = bmax.y - viewBottom;
				float bottomPos = viewTop - bmin.y;
				float ratioPos = topPos / (topPos + bottomPos);

				mIgnoreCallbacks = true;
				verticalScrollBar.barSize = Mathf.Clamp(ratioY, 0.035f, 1.0f);
				// Values of 0.001 or less become 0. This includes the NaN from 0/0 when the
				// content exactly fits, because any comparison with NaN is false.
				verticalScrollBar.scrollValue = ratioPos > 0.001f ? ratioPos : 0f;
				mIgnoreCallbacks = false;
			}
		}
		else if (recalculateBounds) mCalculatedBounds = false;
	}

	/// <summary>
	/// Changes the drag amount of the panel to the specified 0-1 range values.
	/// </summary>

	public void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		Bounds b = bounds;

		// Content with zero size on either axis has no range to lerp over, so nothing moves.
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;

		Vector4 clip = mPanel.clipRange;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;

		// left/right and top/bottom are the clip centres that align the view with each content
		// edge. A drag amount of 0 or 1 picks an edge.
		float left = b.min.x + hx;
		float right = b.max.x - hx;

		float top = b.min.y + hy;
		float bottom = b.max.y - hy;

		if (mPanel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= mPanel.clipSoftness.x;
			right += mPanel.clipSoftness.x;
			top -= mPanel.clipSoftness.y;
			bottom += mPanel.clipSoftness.y;
		}

		float fx = Mathf.Lerp(left, right, x);
		float fy = Mathf.Lerp(bottom, top, y);

		// Without a scrollbar update, the transform shifts opposite to the clip change, the same
		// convention MoveRelative uses. With one, only the clip moves.
		if (!updateScrollbars)
		{
			Vector3 localPosition = mTrans.localPosition;
			if (scale.x != 0f) localPosition.x += clip.x - fx;
			if (scale.y != 0f) localPosition.y += clip.y - fy;

			mTrans.localPosition = localPosition;
		}

		clip.x = fx;
		clip.y = fy;
		mPanel.clipRange = clip;

		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>
	/// Reset the panel's position to the relative reset position.
	/// </summary>

	public void ResetPosition ()
	{
		// Forces fresh bounds. The first call moves the content. The second sets the same clip
		// centre again and only refreshes the scrollbars.
		mCalculatedBounds = false;
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, true);
	}

	/// <summary>
	/// Called when the value of the vertical scroll bar changes.
	/// </summary>

	void OnVerticalBar (UIScrollBar sb)
	{
		if (!mIgnoreCallbacks)
		{
			// The bar drives only the vertical drag. x is always 0.
			float y = verticalScrollBar != null ? verticalScrollBar.scrollValue : 0f;
			SetDragAmount(0f, y, false);
		}
	}
	/// <summary>
	/// Manually move the panel by the specified amount.
	/// </summary>

	public void MoveRelative (Vector3 relative)
	{
		Bounds b = bounds;
		Vector2 bmin = b.min;
		Vector2 bmax = b.max;

		Vector4 clip = mPanel.clipRange;
		float hy = clip.w * 0.5f;
		float viewTop = clip.y - hy;
		float viewBottom = clip.y + hy;
		float bottomSpace = bmax.y - viewBottom;
		float topSpace = viewTop - bmin.y;

		// Clamp relative.y so the view cannot pass either content edge. topSpace and bottomSpace
		// are the content left beyond each view edge.
		if (topSpace - relative.y < 0) relative.y = topSpace;
		if (bottomSpace + relative.y < 0) relative.y = -bottomSpace;

		// Content and clip move in opposite directions, so the visible window stays in place while
		// the content slides.
		mTrans.localPosition += relative;
		clip.x -= relative.x;
		clip.y -= relative.y;

		mPanel.clipRange = clip;
		UpdateScrollbars(false);
	}

	/// <summary>
	/// Manually move the panel to the specified target position.
	/// </summary>

	public void MoveAbsolute (Vector3 absolute)
	{
		// Subtracting two transformed points turns a world offset into a local one and drops the
		// translation.
		Vector3 a = mTrans.InverseTransformPoint(absolute);
		Vector3 b = mTrans.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	public void MoveToBottom()
	{
		Vector3 localPosition = mTrans.localPosition;
		localPosition.y = 0.0f;
		mTrans.localPosition = localPosition;

		Vector4 clip = mPanel.clipRange;
		// The clip spans local y from -h to 0, where h is clip.w, so the view's upper edge sits at
		// the panel origin.
		clip.y = clip.w/ -2.0f;
		mPanel.clipRange = clip;
		UpdateScrollbars(false);
	}

	/// <summary>
	/// Scroll the panel by the specified amount of pixels.
	/// </summary>

	public void Scroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject))
		{
			mShouldMove = shouldMove;

			// If the mScroll has been flipped, reset it as well
			if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0;

			mScroll += delta * scrollWheelFactor;
		}
	}

	/// <summary>
	/// Apply the scrolling momentum.
	/// </summary>

	void LateUpdate ()
	{
		if (mPanel.changedLastFrame)
		{
			UpdateScrollbars(true);
		}

		//If reposition the clipping is toggled, take care of that
		if (repositionClipping)
		{
			// This inspector toggle works as a one-shot button. It resets to
			// relativePositionOnReset and then clears itself.
			repositionClipping = false;
			mCalculatedBounds = false;
			SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, true);
		}

		// ExecuteInEditMode runs the code above in the editor too. Fading and momentum run only in
		// play mode.
		if (!Application.isPlaying) return;

		float delta = Time.deltaTime;

		// Fade the scroll bars if needed
		if (showScrollBars != ShowCondition.Always)
		{
			bool vertical = false;
			// With WhenDragging, the bar can only show while a drag is active.
			if (showScrollBars != ShowCondition.WhenDragging || mDragID != -10) vertical = shouldMoveVertically;

			if (verticalScrollBar)
			{
				float alpha = verticalScrollBar.alpha;
				// The bar fades in at 6 alpha per second (about 0.17 s) and out at 3 per second
				// (about 0.33 s).
				alpha += vertical ? delta * 6f : -delta * 3f;
				alpha = Mathf.Clamp01(alpha);
				if (verticalScrollBar.alpha != alpha) verticalScrollBar.alpha = alpha;
			}
		}

		// Apply momentum
		if (mShouldMove && !mPressed)
		{
				// Apply the scroll wheel offset
				mMomentum -= scale * (mScroll * 0.05f);

			if (mMomentum.magnitude > 0.0001f)
			{
				mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
				Vector3 offset = NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
				MoveAbsolute(offset);

				if (restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(false);
				// SpringDampen has already run this frame, so the final damping is skipped.
				return;
			}
			else
			{
				mScroll = 0f;
				mMomentum = Vector3.zero;
			}
		}
		else
		{
			// While pressed, or when the content cannot move, any pending wheel scroll is dropped.
			mScroll = 0f;
		}

		// Dampen the momentum
		NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
	}
}
