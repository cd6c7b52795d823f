/*
 * Moves one reused cloud sprite across a score area during play. RepositionCloud picks a weighted
 * random cloud type (sprite and alpha) and a weighted random vertical slot, then starts movement.
 * FixedUpdate moves the cloud only while the GameManager state is playing, and calls Initialize to
 * park it at InitPosition once it scrolls past the left edge. All weight lists, margins and the
 * game state come from the GameManager singleton.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
    public Transform InitPosition;

    public Sprite[] CloudSpriteList;                // 구름 이미지목록
    public float Speed;

    // 상태 관리
    bool IsMove;

    private SpriteRenderer mSpriteRenderer;

    //---------------------------------------------------------
    // Awake
    void Awake() {
        mSpriteRenderer = GetComponent<SpriteRenderer>();

        // InitPosition must be assigned before Awake runs, because Initialize reads it here.
        Initialize();
    }

    // 초기화
    public void Initialize() {
        gameObject.transform.position = InitPosition.position;
        // 상태 초기화
        IsMove = false;
    }

    // 새로운 위치 얻기
    Vector3 GetNewPosition(Vector3 scoreAreaPos, Vector2 scoreAreaSize) {
        Vector3 resultPos = scoreAreaPos;
        int resultIndex = 0;
        float checkRate = 0;
        float totalRate = 0;
        float rate = 0;
        Vector3 SpriteSize = Vector3.zero;

        for (int i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.CloudCreationTypeRateList.Length; i++) {
            totalRate += CSingletonMonobehaviour<GameManager>.Instance.CloudCreationTypeRateList[i];
        }
        rate = Random.Range(0, totalRate);

        // 구름 타입 셋팅
        for (int i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.CloudCreationTypeRateList.Length; i++) {
            // Picks a type by cumulative weight. With type rates {5,3,2}, the total is 10; for a
            // rate of 6.5, i=0 covers 0..5 and misses, checkRate becomes 5, then i=1 covers 5..8
            // and matches. CloudSpriteList and CloudOpacityList use the same i, so each needs at
            // least as many entries as the rate list.
            if (rate >= checkRate && rate <= checkRate + CSingletonMonobehaviour<GameManager>.Instance.CloudCreationTypeRateList[i]) {
                mSpriteRenderer.sprite = CloudSpriteList[i];
                mSpriteRenderer.color = new Color(mSpriteRenderer.color.r, mSpriteRenderer.color.g, mSpriteRenderer.color.b, CSingletonMonobehaviour<GameManager>.Instance.CloudOpacityList[i]);
                // Bounds are read after the new sprite is set, so the edge offset below uses this
                // type's height. SpriteSize stays zero if no type matched.
                SpriteSize = mSpriteRenderer.bounds.size;
                break;
            }
            checkRate += CSingletonMonobehaviour<GameManager>.Instance.CloudCreationTypeRateList[i];
        }

        resultIndex = 0;
        totalRate = 0;
        rate = 0;
        checkRate = 0;

        for (int i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.CloudCreationRateList.Length; i++) {
            totalRate += CSingletonMonobehaviour<GameManager>.Instance.CloudCreationRateList[i];
        }
        rate = Random.Range(0, totalRate);

        for (int i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.CloudCreationRateList.Length; i++) {
            if (rate >= checkRate && rate <= checkRate + CSingletonMonobehaviour<GameManager>.Instance.CloudCreationRateList[i]) {
                resultIndex = i;
                break;
            }
            checkRate += CSingletonMonobehaviour<GameManager>.Instance.CloudCreationRateList[i];
        }

        // Slot 0 sits against the top edge and slot 2 against the bottom, each inset by half the
        // sprite height plus the margin; slot 1 keeps the area centre. For an area 10 high, a
        // sprite 2 high and a margin of 0.2, the top offset is 5 - 1 - 0.2 = 3.8.
        switch (resultIndex) {
            case 0: resultPos += new Vector3(0, scoreAreaSize.y / 2 - SpriteSize.y / 2 - CSingletonMonobehaviour<GameManager>.Instance.CloudCreationMargin, 0); break;           // 상단
            case 2: resultPos += new Vector3(0, -scoreAreaSize.y / 2 + SpriteSize.y / 2 + CSingletonMonobehaviour<GameManager>.Instance.CloudCreationMargin, 0); break;         // 하단
        }
        return resultPos;
    }

    //---------------------------------------------------------
    //
    public void RepositionCloud(Vector3 scoreAreaPos, Vector2 scoreAreaSize) {
        gameObject.transform.position = GetNewPosition(scoreAreaPos, scoreAreaSize);
        IsMove = true;
    }

    //---------------------------------------------------------
    // Update
    void FixedUpdate() {
        // 플레이 상태인 경우만 동작
        if (CSingletonMonobehaviour<GameManager>.Instance.gameState == GameState.GameState_GamePlaying && IsMove == true) {
            this.transform.position += Time.deltaTime * Vector3.left * Speed;
            // 배경 회수 카메라 밖으로 나가면
            if (CSingletonMonobehaviour<GameManager>.Instance.OffsetObject.position.x + Vector3.left.x * mSpriteRenderer.bounds.size.x * 1.5f > this.transform.position.x) {
                Initialize();
            }
        }
    }
}
