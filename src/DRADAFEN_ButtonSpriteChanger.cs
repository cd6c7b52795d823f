/*
 * Swaps the target sprite's image for the normal, pressed, hover or disabled button state, leaving
 * it unchanged when no sprite is set or the state's name is empty.
 */
using UnityEngine;

public class DRADAFEN_ButtonSpriteChanger : MonoBehaviour {
	public UISprite TargetSprite;
	public string NormalName;
	public string PressedName;
	public string HoverName;
	public string DisabledName;

	public void NormalButton() {
		if(TargetSprite != null && NormalName.Length > 0)
			TargetSprite.spriteName = NormalName;
	}

	public void PressedButton() {
		// The button sound plays before the sprite check, so it is heard even when nothing is
		// swapped.
		CSingletonMonobehaviour<DRADAFEN_SoundManager>.Instance.PlaySE("FX_UI_BUTTON");
		if(TargetSprite != null && PressedName.Length > 0)
			TargetSprite.spriteName = PressedName;
	}

	public void HoverButton() {
		if(TargetSprite != null && HoverName.Length > 0)
			TargetSprite.spriteName = HoverName;
	}

	public void DisabledButton() {
		if(TargetSprite != null && DisabledName.Length > 0)
			TargetSprite.spriteName = DisabledName;
	}
}
