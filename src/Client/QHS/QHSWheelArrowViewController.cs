/*
 * Wheel pointer that plays its collision sound each time a 2D collision begins, for example as it
 * hits wheel pegs.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(typeof(SGUIView))]
    public class QHSWheelArrowViewController : QHSViewController<SGUIViewModel, SGUIView>
    {
		public AudioSource CollisionSound;

		public void OnCollisionEnter2D(Collision2D collision) {
			// PlayOneShot lets quick hits overlap instead of cutting the previous sound off.
			CollisionSound.PlayOneShot(CollisionSound.clip);
		}
    }
}
