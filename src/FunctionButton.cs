using UnityEngine;

/// <summary>
/// A debug panel button: a click runs the DebugUI delegate in its slot.
/// </summary>
public class FunctionButton : MonoBehaviour {
	public UILabel FunctionLabel;

	private int mIndex;

	public void InitFunctionButton( int index, string text ) {
		mIndex = index;
		if( FunctionLabel != null )
			FunctionLabel.text = text;
	}

	void OnClick() {
		if( mIndex < DRADAFEN_DebugUI.FunctionButtonDelegates.Length && DRADAFEN_DebugUI.FunctionButtonDelegates[mIndex] != null )
			DRADAFEN_DebugUI.FunctionButtonDelegates[mIndex]();
	}
}
