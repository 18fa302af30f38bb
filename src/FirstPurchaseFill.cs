/*
 * Sets up purchase buttons at edit time. One context-menu action collects the child
 * FirstPurchaseItem buttons. The other copies purchase ids, prices, icons and header text into
 * them from parallel lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FirstPurchaseFill : MonoBehaviour
{
	public List<FirstPurchaseItem> cashButtons = new List<FirstPurchaseItem>();

	public List<Sprite> cashButtonsIcons = new List<Sprite>();

	public List<string> itemsPurchaseKey = new List<string>();

	public List<float> itemsPurchasePrice = new List<float>();

	public List<string> headerInfo = new List<string>();

	[ContextMenu("GetCashButtons")]
	public void GetCashButtons()
	{
		cashButtons.Clear();
		cashButtons.AddRange(base.gameObject.GetComponentsInChildren<FirstPurchaseItem>());
		// Sorting by sibling index makes list position match hierarchy order, which is how entry i
		// of each list reaches the right button.
		cashButtons.Sort((FirstPurchaseItem a, FirstPurchaseItem b) => a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex());
	}

	[ContextMenu("FillInfos")]
	public void FillInfos()
	{
		// Every list needs at least cashButtons.Count entries. Prices show two decimals, so 4.99
		// becomes $4.99 and 1 becomes $1.00.
		for (int i = 0; i < cashButtons.Count; i++)
		{
			cashButtons[i].purchaseId = itemsPurchaseKey[i];
			cashButtons[i].price = itemsPurchasePrice[i];
			cashButtons[i].priceText.text = "$" + itemsPurchasePrice[i].ToString("f2");
			cashButtons[i].icon.sprite = cashButtonsIcons[i];
			cashButtons[i].icon.SetNativeSize();
			cashButtons[i].addText.text = headerInfo[i];
		}
	}
}
