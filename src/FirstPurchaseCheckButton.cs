/*
 * Shows or hides its own GameObject according to FirstPurchaseSingleton's button state. It checks
 * once half a second after Start and again whenever CheckAllButtonState is called.
 */
using DG.Tweening;
using UnityEngine;

public class FirstPurchaseCheckButton : MonoBehaviour
{
	private void Start()
	{
		DOVirtual.DelayedCall(0.5f, delegate
		{
			CheckButtonState();
		});
	}

	public void CheckButtonState()
	{
		bool state = false;
		state = FirstPurchaseSingleton.instance.CheckButtonState();
		base.gameObject.SetActive(state);
	}

	public static void CheckAllButtonState()
	{
		// FindObjectsOfType returns active objects only, so buttons already hidden by an earlier
		// check are not visited.
		FirstPurchaseCheckButton[] array = Object.FindObjectsOfType<FirstPurchaseCheckButton>();
		for (int i = 0; i < array.Length; i++)
		{
			array[i].CheckButtonState();
		}
	}
}
