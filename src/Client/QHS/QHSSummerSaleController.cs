/*
 * A view controller whose OnDestroy destroys its own GameObject.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client.QHS;
namespace RENNOTIA.Client.QHS
{
	public class QHSSummerSaleController : QHSViewController {

	
		public void OnDestroy()
		{
			Destroy(gameObject);
		}

	}
}
