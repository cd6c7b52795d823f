/*
 * Shakes a chosen object for a set duration by jittering its local position and rotation around a
 * stored pose, then restoring that pose. Each begin_shake call starts its own coroutine, and
 * overlapping runs share the stored pose.
 */
using UnityEngine;
using System.Collections;

public class CameraEffect : MonoBehaviour {
    [SerializeField]
    GameObject shaking_object;
    [SerializeField]
    float duration;
    [SerializeField]
    float shake_intensity = 0.05f;
    int running_shakes;
    Vector3 original_pos;
    Quaternion original_rotation;

    public void begin_shake() {
        StartCoroutine(shake());
    }

    IEnumerator shake() {
        // The pose is captured only when no shake is running, so every shake restores the resting
        // pose.
        if (running_shakes++ == 0) {
            original_pos = shaking_object.transform.localPosition;
            original_rotation = shaking_object.transform.localRotation;
        }
        float begin = Time.time;
        while (Time.time - begin < duration) {
            shaking_object.transform.localPosition = original_pos + Random.insideUnitSphere * shake_intensity;
            // Each quaternion component is offset on its own by up to a fifth of the intensity, so
            // the result is not normalized; with the default 0.05, each component moves by at most
            // 0.01.
            shaking_object.transform.localRotation = new Quaternion(original_rotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
            original_rotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
            original_rotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
            original_rotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            yield return new WaitForSeconds(.01f);
        }
        // Each shake that finishes writes the stored pose back, even while other shakes are still
        // running.
        running_shakes--;
        shaking_object.transform.localPosition = original_pos;
        shaking_object.transform.localRotation = original_rotation;
    }
}
