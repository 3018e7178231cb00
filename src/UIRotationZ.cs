/*
 * Spins the RectTransform about Z at mSpeed degrees per second, in unscaled time so it keeps
 * turning when Time.timeScale is zero.
 */
using UnityEngine;

public class UIRotationZ : MonoBehaviour
{
    [SerializeField]
    private float mSpeed = 100f;

    private RectTransform selfRect;

    private void Awake()
    {
        selfRect = GetComponent<RectTransform>();
    }

    private void Update()
    {
        selfRect.localEulerAngles += new Vector3(0f, 0f, mSpeed * Time.unscaledDeltaTime);
    }
}
