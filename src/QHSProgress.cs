using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// QHS progress.
/// </summary>
public class QHSProgress : MonoBehaviour
{
    public float animationTime;

    private float value;
    private Image image;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        image = GetComponent<Image>();
    }

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="value">Value.</param>
    /// <param name="animate">If set to <c>true</c> animate.</param>
    public void SetValue(float value, bool animate)
    {
        // Animating starts a coroutine that moves the fill over animationTime seconds; otherwise
        // the fill jumps at once.
        if (animate)
        {
            // Equal values take the subtract path.
            if (this.value < value)
            {
                StartCoroutine(AddValue(value));
            }
            else
            {
                StartCoroutine(SubtractValue(value));
            }
        }
        else
        {
            this.value = value;
            SetFill();
        }
    }

    /// <summary>
    /// Adds the value.
    /// </summary>
    /// <returns>The value.</returns>
    /// <param name="value">Value.</param>
    public System.Collections.IEnumerator AddValue(float value)
    {
        float oldValue = this.value;
        for (float i = 0; i < animationTime; i += Time.deltaTime)
        {
            // Linear step: going from 0.2 to 0.6 with animationTime 1, the value at i = 0.5 is
            // 0.4.
            this.value = oldValue + (value - oldValue) * i / animationTime;
            SetFill();
            yield return null;
        }
        this.value = value;
        SetFill();
    }

    /// <summary>
    /// Subtracts the value.
    /// </summary>
    /// <returns>The value.</returns>
    /// <param name="value">Value.</param>
    public System.Collections.IEnumerator SubtractValue(float value)
    {
        float oldValue = this.value;
        for (float i = 0; i < animationTime; i += Time.deltaTime)
        {
            this.value = oldValue - (oldValue - value) * i / animationTime;
            SetFill();
            yield return null;
        }
        this.value = value;
        SetFill();
    }

    /// <summary>
    /// Sets the fill amount.
    /// </summary>
    private void SetFill()
    {
        // Image.fillAmount is clamped to 0..1, so value is read as a fraction of the bar.
        image.fillAmount = value;
    }
}
