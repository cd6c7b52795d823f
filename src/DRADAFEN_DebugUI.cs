/*
 * Debug overlay that, on Start, shows or hides its frame-rate label, on-screen log,
 * function-button box and banner according to flags on the Dev1Framework singleton. A coroutine
 * refreshes the frame-rate label every half second. Log appends numbered lines and trims them to
 * the label's line limit. The function-button box slides between two heights each time it is
 * toggled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
		
public class DRADAFEN_DebugUI : MonoBehaviour {
	public UILabel FrameRateLabel;
	
	public UISprite LogMessageBoxSprite;
	public UILabel LogMessageLabel;

	public GameObject FunctionsButtonBox;
	public GameObject BannerAreaSprite;
	public UIGrid FunctionButtonGrid;
	
	/// <summary>
	/// Counts the log messages that were displayed and numbers each line; nothing in this class
	/// resets it.
	/// </summary>
	private int mLogCount = 0;
	private bool ShowFunctionsButton = false;
	private List<string> mArLogStringList = new List<string>();
	private StringBuilder mStringBuilder = new StringBuilder();

	/// <summary>
	/// Static, so every instance shares it; it starts as five null delegate slots.
	/// </summary>
	public static Dev1Framework.OnGameButtonDelegate[] FunctionButtonDelegates = new Dev1Framework.OnGameButtonDelegate[5];
	
	void Awake () {
		InitFunctionsButtons();
	}
	
	void InitFunctionsButtons() {
		ShowFunctionsButton = false;
		if(FunctionButtonGrid != null) {
			// Each child FunctionButton gets its zero-based index and a one-based label, so the
			// third child gets index 2 and label "3".
			FunctionButton[] arFunctionButton = FunctionButtonGrid.gameObject.GetComponentsInChildren<FunctionButton>();
			for(int i = 0; i < arFunctionButton.Length; i++) {
				arFunctionButton[i].InitFunctionButton(i, (i+1).ToString());
			}
		}
	}
	
	public void ClickedFunctionsButton() {
		// Each click flips the state. Showing tweens the box to y 590 over half a second, and
		// hiding tweens it back to y 695.
		ShowFunctionsButton = !ShowFunctionsButton;
		if(ShowFunctionsButton) {
			TweenPosition.Begin(FunctionsButtonBox, 0.5f, new Vector3(0, 590, 0), false);
		} else {
			TweenPosition.Begin(FunctionsButtonBox, 0.5f, new Vector3(0, 695, 0), false);
		}
	}

	void Start () {
		SetFPS(CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowFrameRate);
		SetLogMessage(CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowScreenLogMessage);
		SetFunctionsButtonBox(CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowFunctionsButtonBox);
		SetBannerArea(CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowBannerArea);
	}
	
	void SetFPS(bool IsEnable) {
		if(FrameRateLabel != null) FrameRateLabel.gameObject.SetActive(IsEnable);
		if(IsEnable) {
			// The coroutine starts only when enabled, and it loops until this component's object
			// is disabled or destroyed.
			StartCoroutine(ShowFPS());
		}
	}
		
	void SetLogMessage(bool IsEnable) {
		if(LogMessageBoxSprite != null) LogMessageBoxSprite.gameObject.SetActive(IsEnable);
		if(LogMessageLabel != null) LogMessageLabel.gameObject.SetActive(IsEnable);
	}
	
	void SetFunctionsButtonBox(bool IsEnable) {
		if(FunctionsButtonBox != null) FunctionsButtonBox.SetActive(IsEnable);
	}
		
	void SetBannerArea(bool IsEnable) {
		if(BannerAreaSprite != null) BannerAreaSprite.SetActive(IsEnable);
	}
	
	IEnumerator ShowFPS() {
		float frequency = 0.5f;
		
		while (true) {
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			// Frames are divided by real elapsed time, so 30 frames over 0.5 seconds gives 60 fps.
			yield return new WaitForSeconds(frequency);
			
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			int FramesPerSec  = Mathf.RoundToInt(frameCount / timeSpan);
			if(FrameRateLabel != null) {
				FrameRateLabel.text = FramesPerSec.ToString() + " fps";
			}
		}
	}
	
	public void Log(string msg) {
		if(CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowScreenLogMessage) {
			if(LogMessageLabel != null) {
				mLogCount++;
				
				// D4 pads the count to four digits, so the seventh message reads "[0007] msg".
				string addLogString = "[" + mLogCount.ToString("D4") + "] " + msg;
				mArLogStringList.Add(addLogString);
				
				// Only the oldest entry is dropped, which works because each call adds exactly one
				// line, keeping the list at maxLineCount.
				if(mArLogStringList.Count > LogMessageLabel.maxLineCount) {
					mArLogStringList.RemoveAt(0);
				}
				
				// The text is cleared and rebuilt in full on each call, with one line per stored
				// entry.
				mStringBuilder.Remove(0, mStringBuilder.Length);
				int ArLogStringListCount = mArLogStringList.Count;
				for(int i = 0; i < ArLogStringListCount; i++) {
					mStringBuilder.AppendLine(mArLogStringList[i]);
				}
				LogMessageLabel.text = mStringBuilder.ToString();
			}
		}
	}

}
