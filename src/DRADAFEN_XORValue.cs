/// <summary>
/// Keeps numbers XORed with a key chosen at start, so a field never holds the plain value.
/// </summary>
public class DRADAFEN_XORValue : CSingleton<DRADAFEN_XORValue> {
	#region PRIVATE_VARIABLE
	private int mKey = new System.Random().Next(1, int.MaxValue);
	#endregion

	#region PUBLIC_METHODS
	public int IntToXor( int value ) {
		return value ^ mKey;
	}

	public int XorToInt( int xorValue ) {
		return xorValue ^ mKey;
	}
	#endregion
}
