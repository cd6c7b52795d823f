/*
 * Handles a single reused fuel pickup that GameManager places in a score area and that scrolls
 * left during play. RepositionFuel picks a vertical slot, either the centre while guide fuels
 * remain or a weighted random top, middle or bottom slot, and starts movement. Touching the Player
 * or passing the left edge sends the pickup back to InitPosition, where it stays idle until the
 * next reposition.
 */
using UnityEngine;

/// <summary>
/// 연료 객체
/// </summary>
public class Fuel : MonoBehaviour {
    public Transform InitPosition;

    // 상태 관리
    public bool IsMove;
    public float Speed;

    Vector3 SpriteSize;

    //---------------------------------------------------------
    // Awake
    void Awake() {
        // Uses the BoxCollider2D size, in the collider's local units, both for the edge insets and
        // for the off-screen check.
        SpriteSize = GetComponent<BoxCollider2D>().size;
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
        int resultIndex = 1;
        float checkRate = 0;
        float totalRate = 0;
        float rate = 0;

        for (int i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.FuelCreationRateList.Length; i++) {
            totalRate += CSingletonMonobehaviour<GameManager>.Instance.FuelCreationRateList[i];
        }
        rate = Random.Range(0, totalRate);
        // 난이도 조절을 위한 가운데 고정 연료 생성
        if (CSingletonMonobehaviour<GameManager>.Instance.GuideFuelCount == 0) {
            for (int i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.FuelCreationRateList.Length; i++) {
                if (rate >= checkRate && rate <= checkRate + CSingletonMonobehaviour<GameManager>.Instance.FuelCreationRateList[i]) {
                    resultIndex = i;
                    break;
                }
                checkRate += CSingletonMonobehaviour<GameManager>.Instance.FuelCreationRateList[i];
            }
        } else {
            CSingletonMonobehaviour<GameManager>.Instance.GuideFuelCount--;
            if (CSingletonMonobehaviour<GameManager>.Instance.GuideFuelCount < 0) {
                CSingletonMonobehaviour<GameManager>.Instance.GuideFuelCount = 0;
            }
        }

        // Slot 0 sits half the collider height plus FuelCreationMargin below the area's top edge,
        // slot 2 sits the same distance above the bottom edge, and slot 1 stays at the area
        // centre.
        switch (resultIndex) {
            case 0: resultPos += new Vector3(0, scoreAreaSize.y / 2 - SpriteSize.y / 2 - CSingletonMonobehaviour<GameManager>.Instance.FuelCreationMargin, 0); break;        // 상단
            case 2: resultPos += new Vector3(0, -scoreAreaSize.y / 2 + SpriteSize.y / 2 + CSingletonMonobehaviour<GameManager>.Instance.FuelCreationMargin, 0); break;         // 하단
        }
        return resultPos;
    }

    //---------------------------------------------------------
    //
    public void RepositionFuel(Vector3 scoreAreaPos, Vector2 scoreAreaSize) {
        gameObject.transform.position = GetNewPosition(scoreAreaPos, scoreAreaSize);
        IsMove = true;
    }

    //---------------------------------------------------------
    // 충돌
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.CompareTag("Player")) {
            // 열기구 충돌시 초기화
            Initialize();
        }            
    }

    //---------------------------------------------------------
    // Update
    void FixedUpdate() {
        // 플레이 상태인 경우만 동작
        if (CSingletonMonobehaviour<GameManager>.Instance.gameState == GameState.GameState_GamePlaying && IsMove == true) {
            this.transform.position += Time.deltaTime * Vector3.left * Speed;
            // 배경 회수 카메라 밖으로 나가면
            if (CSingletonMonobehaviour<GameManager>.Instance.OffsetObject.position.x + Vector3.left.x * SpriteSize.x > this.transform.position.x) {
                Initialize();
            }
        }
    }
}
