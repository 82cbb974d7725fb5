/// <summary>
/// The screen edge a TouchScreenVal area is placed from.
/// </summary>
public enum TouchPosition {
	BottomRight, MiddleRight
}
