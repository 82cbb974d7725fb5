/// <summary>
/// The screen edge or corner a TouchScreenVal area is placed from.
/// </summary>
public enum TouchPosition {
	TopLeft, TopCenter, TopRight,
	MiddleLeft, MiddleCenter, MiddleRight,
	BottomLeft, BottomCenter, BottomRight
}
