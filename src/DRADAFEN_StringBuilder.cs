using System.Text;

/// <summary>
/// One reused StringBuilder, so labels rebuilt every update make no garbage.
/// </summary>
public class DRADAFEN_StringBuilder : CSingleton<DRADAFEN_StringBuilder> {
	#region PRIVATE_VARIABLE
	private StringBuilder mStringBuilder = new StringBuilder();
	#endregion

	#region PUBLIC_METHODS
	/// <summary>
	/// Appends the parts, after clearing what was built when IsClear is set, and returns the text.
	/// </summary>
	public string Append( bool IsClear, params string[] parts ) {
		if( IsClear )
			mStringBuilder.Remove( 0, mStringBuilder.Length );
		for( int i = 0; i < parts.Length; i++ )
			mStringBuilder.Append( parts[i] );
		return mStringBuilder.ToString();
	}
	#endregion
}
