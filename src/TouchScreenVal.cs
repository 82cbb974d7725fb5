using UnityEngine;

/// <summary>
/// A touch area on screen, in GUI coordinates (top-left origin). The mouse stands in for the touch.
/// </summary>
[System.Serializable]
public class TouchScreenVal {

	public Texture2D backgroundTexture;
	public Texture2D buttonTexture;
	/// <summary>
	/// The area, in GUI coordinates; with no size it covers the whole screen.
	/// </summary>
	public Rect area;

	bool dragging;
	Vector2 lastPos;

	/// <summary>
	/// Covers the whole screen, measured when used, until area is set.
	/// </summary>
	public TouchScreenVal () {
	}

	/// <summary>
	/// Places rect against the right edge, at the bottom or halfway down as position names; rect.x and
	/// rect.y offset it.
	/// </summary>
	public TouchScreenVal (Rect rect, TouchPosition position) {
		float y = position == TouchPosition.BottomRight ? Screen.height - rect.height : (Screen.height - rect.height) / 2f;
		area = new Rect (Screen.width - rect.width + rect.x, y + rect.y, rect.width, rect.height);
	}

	Rect Area () {
		if (area.width == 0 || area.height == 0)
			return new Rect (0, 0, Screen.width, Screen.height);
		return area;
	}

	/// <summary>
	/// Whether the mouse position (y up, as Input gives it) lies in this area.
	/// </summary>
	bool Inside (Vector2 mouse) {
		return Area ().Contains (new Vector2 (mouse.x, Screen.height - mouse.y));
	}

	/// <summary>
	/// How far, in pixels, a touch that began inside this area moved since the last call; zero otherwise.
	/// The parameter is not used.
	/// </summary>
	public Vector2 OnDragDirection (bool unused) {
		Vector2 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown (0) && Inside (pos)) {
			dragging = true;
			lastPos = pos;
			return Vector2.zero;
		}
		if (dragging && Input.GetMouseButton (0)) {
			Vector2 delta = pos - lastPos;
			lastPos = pos;
			return delta;
		}
		dragging = false;
		return Vector2.zero;
	}

	/// <summary>
	/// While a touch inside this area is down, where it lies from the centre, -1 to 1 on each axis
	/// (y up); zero otherwise. The parameter is not used.
	/// </summary>
	public Vector2 OnTouchDirection (bool unused) {
		Vector2 pos = Input.mousePosition;
		if (!Input.GetMouseButton (0) || !Inside (pos))
			return Vector2.zero;
		Rect r = Area ();
		float guiY = Screen.height - pos.y;
		float x = (pos.x - (r.x + r.width / 2f)) / (r.width / 2f);
		float y = ((r.y + r.height / 2f) - guiY) / (r.height / 2f);
		return new Vector2 (x, y);
	}

	/// <summary>
	/// True while a touch is down inside this area.
	/// </summary>
	public bool OnTouchPress () {
		return Input.GetMouseButton (0) && Inside (Input.mousePosition);
	}

	/// <summary>
	/// True on the frame a touch inside this area ends.
	/// </summary>
	public bool OnTouchRelease () {
		return Input.GetMouseButtonUp (0) && Inside (Input.mousePosition);
	}

	public void Draw () {
		Draw1 (backgroundTexture, buttonTexture);
	}

	/// <summary>
	/// Draws background, then button, over this area; a null texture is skipped.
	/// </summary>
	public void Draw1 (Texture2D background, Texture2D button) {
		Rect r = Area ();
		if (background != null)
			GUI.DrawTexture (r, background);
		if (button != null)
			GUI.DrawTexture (r, button);
	}
}
