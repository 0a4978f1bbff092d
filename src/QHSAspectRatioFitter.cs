/*
 * Shrinks this view once on Awake when the main camera's width-to-height aspect is at or below
 * ratio; for example, 4:3 (1.33) against 1.5 scales x and y to 0.7.
 */
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client.QHS;

public class QHSAspectRatioFitter : QHSViewController 
{
    [SerializeField]
    private float scaleFactor = 0.7f;
    [SerializeField]
    private float ratio = 1.5f;

	protected override void Awake()
	{
		base.Awake();
		if(Camera.main.aspect <= ratio) 
		{
			transform.localScale = new Vector3(scaleFactor, scaleFactor, 1);
		}
	}
}
