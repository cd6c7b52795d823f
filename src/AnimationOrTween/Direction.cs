/*
 * Play direction as a signed int: -1 reverse, 0 toggle, 1 forward.
 */
namespace AnimationOrTween
{
	public enum Direction :int
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
