/*
 * Shows the starting hill with tombstones that reflect how many games the player has lost, then
 * scrolls it left once play begins. InitHill is called from GameInit after the stored
 * GameoverCount is loaded; it snaps the hill to the left edge and picks the tomb sprites. Update
 * moves the hill only while playing and stops it once it has passed the edge, until the next
 * InitHill.
 */
using UnityEngine;

/// <summary>
/// 조각 언덕에 비석 출력
/// </summary>
public class Hill : MonoBehaviour {
    public float Speed;
    public SpriteRenderer TombstoneSpriteRenderer;
    public Sprite TombSmallSprite;
    public Sprite TombBigSprite;
    public SpriteRenderer[] TombSpriteList;

    bool IsMove;
    SpriteRenderer mSpriteRenderer;

    void Awake() {
        mSpriteRenderer = GetComponent<SpriteRenderer>();
    }

    // 언덕 초기화 - 무덤 정리
    public void InitHill() {
        IsMove = true;
        transform.position = new Vector3(CSingletonMonobehaviour<GameManager>.Instance.OffsetObject.position.x, transform.localPosition.y, 0);
        InitTombstone();
    }

    // 무덤 셋팅
    void InitTombstone() {
        int equalsIndex = 0;
        int gotPrevCount = -1;
        int eventCountListMax = CSingletonMonobehaviour<GameManager>.Instance.GameoverEventCountList.Length;
        // 현재 게임오버 횟수가 무슨 이벤트 구간에 속하는지 파악
        for (int i = 0; i < eventCountListMax; i++) {
            // Finds the first bracket where GameoverCount is above the previous threshold and at
            // most the current one. With thresholds {0,3,6,9,12}, a count of 0 gives index 0; a
            // count of 4 fails against 0 and 3 and matches 6, giving index 2.
            if (CSingletonMonobehaviour<GameManager>.Instance.GameoverCount > gotPrevCount && CSingletonMonobehaviour<GameManager>.Instance.GameoverCount <= CSingletonMonobehaviour<GameManager>.Instance.GameoverEventCountList[i]) {
                equalsIndex = i;
                break;
            }
            gotPrevCount = CSingletonMonobehaviour<GameManager>.Instance.GameoverEventCountList[i];
        }

        // 최대 갯수에 다다랐다면 최대 갯수 무덤만 출력
        if (CSingletonMonobehaviour<GameManager>.Instance.GameoverCount > CSingletonMonobehaviour<GameManager>.Instance.GameoverEventCountList[eventCountListMax - 1]) {
            equalsIndex = eventCountListMax - 1;
        }


        // 무덤 숨기기
        for (int i = 0,max=TombSpriteList.Length;i<max;i++) {
            TombSpriteList[i].sprite = null;
        }

        // 해당 이벤트 무덤갯수로 출력
        switch (equalsIndex) {
            case 0: break;                                                                      // 죽은 게 없음
            case 1: TombSpriteList[0].sprite = TombSmallSprite;          break;                 // 작은 무덤 1개
            case 2: TombSpriteList[0].sprite = TombSmallSprite; TombSpriteList[1].sprite = TombSmallSprite; break;
            case 3: TombSpriteList[0].sprite = TombSmallSprite; TombSpriteList[1].sprite = TombSmallSprite; TombSpriteList[2].sprite = TombSmallSprite; break;
            case 4: TombSpriteList[0].sprite = TombBigSprite;                                    break;         // 큰 무덤
        }
    }

    void Update() {
        if (IsMove && CSingletonMonobehaviour<GameManager>.Instance.gameState == GameState.GameState_GamePlaying) {
            this.transform.position += Time.deltaTime * Vector3.left * Speed;

            if (CSingletonMonobehaviour<GameManager>.Instance.OffsetObject.position.x + Vector3.left.x * mSpriteRenderer.bounds.size.x > this.transform.position.x) {
                IsMove = false;
            }
        }
    }
}
