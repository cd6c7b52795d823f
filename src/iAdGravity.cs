/// <summary>
/// Placement choices, TOP at 0 as the default and BOTTOM at 1.
/// </summary>
public enum iAdGravity {
	TOP,
	BOTTOM
}
