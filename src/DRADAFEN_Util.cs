/// <summary>
/// Small conversions shared by the screens.
/// </summary>
public class DRADAFEN_Util : CSingleton<DRADAFEN_Util> {
	#region PUBLIC_METHODS
	/// <summary>
	/// The number the text holds, or 0 when it holds none.
	/// </summary>
	public int StringToInt( string text ) {
		int value;
		if( int.TryParse( text, out value ) )
			return value;
		return 0;
	}
	#endregion
}
