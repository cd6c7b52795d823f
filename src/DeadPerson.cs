/*
 * Plays the falling-character sequence that ends a round: a spinning tween that grows the object
 * and moves it, then an impact sound and a camera shake, then a delayed call to
 * GameManager.GameOver.
 */
using UnityEngine;

/// <summary>
/// 죽으면 내려가는 개인
/// </summary>
public class DeadPerson : MonoBehaviour {

	// Use this for initialization
    void Awake() {
	}

    // 내려가기
    public void MoveDeadPerson() {
        // iTween
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(10.0f, 10.0f, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInQuart));
        // When the half-second move to the world origin finishes, iTween calls PersonMoveEnd by
        // name on this object.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "PersonMoveEnd"));

        this.gameObject.GetComponent<Rigidbody2D>().AddTorque(1800);
    }

    void PersonMoveEnd() {
        Debug.Log("PersonMoveEnd");
        this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        this.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
        
        CSingletonMonobehaviour<DRADAFEN_SoundManager>.Instance.PlaySE("FX_Hit");
        // camera flick
        if (CSingletonMonobehaviour<GameManager>.Instance.MyCameraEffect != null) {
            CSingletonMonobehaviour<GameManager>.Instance.MyCameraEffect.begin_shake();
        }

        // Waits 1.5 s before ending the round; GameOver then notifies GameManager and destroys
        // this object.
        Invoke("GameOver", 1.5f);
    }

    void GameOver() {
        CSingletonMonobehaviour<GameManager>.Instance.GameOver();
        Destroy(this.gameObject);
    }
}
