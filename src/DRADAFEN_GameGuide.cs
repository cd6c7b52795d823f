/*
 * Drives a paged game guide. Awake counts the page sprites under the grid and hooks the grid's
 * centering callback, which reads the current page from the centered object's name. UpdatePage
 * then hides the arrow at either end and writes a "current / total" label. The back button or
 * Escape plays a button sound and hides the guide once the clip length has elapsed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
		
public class DRADAFEN_GameGuide : MonoBehaviour {
	public UIGrid GameGuidePageGrid;
	public UISprite PageLeftArrowSprite;
	public UISprite PageRightArrowSprite;
	public UILabel PageLabel;
	
	private int mCurrentPage;
	private int mPageCount;
	
	void Awake () {
		mCurrentPage = 0;
		mPageCount = 0;
		if(GameGuidePageGrid != null) {
			// The page count is every UISprite found under the grid, including nested ones.
			UISprite[] arPageSprite = GameGuidePageGrid.transform.GetComponentsInChildren<UISprite>();
			mPageCount = arPageSprite.Length;
			
			UICenterOnChild CenterOnChild = GameGuidePageGrid.GetComponent<UICenterOnChild>();
			if(CenterOnChild != null) {
				CenterOnChild.onCenter = OnCenter;
			}
		}
		UpdatePage();
	}

	public void ClickedGameGuideBackButton() {
		StartCoroutine(ClickedGameGuideBackButtonCoroutine());
	}

	IEnumerator ClickedGameGuideBackButtonCoroutine() {
		float clipLength = CSingletonMonobehaviour<DRADAFEN_SoundManager>.Instance.PlaySE("FX_UI_BUTTON");

		float timeElapsed = 0;
		while(timeElapsed < clipLength) {
			// Unscaled time lets the wait end even while the time scale is zero.
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}
		
		gameObject.SetActive(false);
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			ClickedGameGuideBackButton();
		}
	}
	
	void OnCenter(GameObject GameObj) {
		if(GameObj != null) {
			// The centered child's name becomes the page index, which UpdatePage treats as
			// zero-based.
			mCurrentPage = CSingleton<DRADAFEN_Util>.Instance.StringToInt(GameObj.name);
			UpdatePage();
		}
	}
	
	void UpdatePage() {
		if(PageLeftArrowSprite != null && PageRightArrowSprite != null) {
			PageLeftArrowSprite.enabled = true;
			PageRightArrowSprite.enabled = true;
		}
		
		if(PageLeftArrowSprite != null) {
			if(mCurrentPage == 0) PageLeftArrowSprite.enabled = false;
		}
		if(PageRightArrowSprite != null) {
			// With 5 pages, index 4 hides the right arrow. With zero pages, index 0 hides both
			// arrows.
			if(mCurrentPage >= (mPageCount - 1)) PageRightArrowSprite.enabled = false;
		}
		
		if(PageLabel != null) {
			// The label shows the page one-based, so index 2 of 5 reads "3 / 5".
			PageLabel.text = CSingleton<DRADAFEN_StringBuilder>.Instance.Append(true, (mCurrentPage + 1).ToString(), " / ", mPageCount.ToString());
		}
	}

}
