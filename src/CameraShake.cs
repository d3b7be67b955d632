using UnityEngine;

/// <summary>
/// On the main camera. While shake is above 0 the camera jitters around its place and shake runs
/// down with time; then the camera is back in its place.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake Ins;
    public float shake;
    private float shakeAmount = 0.1f;
    private Vector3 originalPos;

    void Awake()
    {
        Ins = this;
        originalPos = transform.localPosition;
    }

    void Update()
    {
        if (shake > 0)
        {
            transform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeAmount;
            shake -= Time.deltaTime;
        }
        else
        {
            shake = 0;
            transform.localPosition = originalPos;
        }
    }
}
