/// <summary>
/// Selects whether a tile is colored by a tap or by dragging over it.
/// </summary>
public enum ColoringType {
	click = 0,
	swipe = 1
}
