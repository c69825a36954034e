/// <summary>
/// The screen point that a GUI element is aligned to, in GUI coordinates (origin top-left).
/// </summary>
public enum AlignmentScreenpoint
{
	TopLeft,
	TopMiddle,
	TopRight,
	LeftMiddle,
	RightMiddle,
	BottomLeft,
	BottomMiddle,
	BottomRight
}
