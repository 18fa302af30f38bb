/*
 * Backs a first-purchase panel. It gathers car and scene data for the child
 * FirstPurchaseButtonStateCheck items, grants cash, car and map rewards, and pages a SelectType1
 * view with left and right buttons. CheckState must run before GetCarData or GetMapData, because
 * it refills the lists they index. Car data comes from a Garage in the scene when one exists, and
 * otherwise from the game data store. Rewards post notifications so other views can refresh.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class FirstPurchaseControl : MonoBehaviour
{
	public SelectType1 selectType1;

	public Button leftButton;

	public Button rightButton;

	public List<GDECarData> carDatas = new List<GDECarData>();

	public List<GDESceneDataData> scenes = new List<GDESceneDataData>();

	public List<FirstPurchaseButtonStateCheck> requireCheckItems = new List<FirstPurchaseButtonStateCheck>();

	/// <summary>
	/// Editor context-menu action that collects the child check items and gives each one a
	/// back-reference to this control.
	/// </summary>
	[ContextMenu("GetStateCheckItems")]
	public void GetStateCheckItems()
	{
		requireCheckItems.Clear();
		requireCheckItems.AddRange(base.gameObject.GetComponentsInChildren<FirstPurchaseButtonStateCheck>());
		for (int i = 0; i < requireCheckItems.Count; i++)
		{
			requireCheckItems[i].firstPurchaseControl = this;
		}
	}

	public void CheckState()
	{
		GetDatas();
		for (int i = 0; i < requireCheckItems.Count; i++)
		{
			requireCheckItems[i].CheckState();
		}
	}

	public void GetDatas()
	{
		carDatas.Clear();
		scenes.Clear();
		if (Object.FindObjectOfType<Garage>() != null)
		{
			carDatas.AddRange(Object.FindObjectOfType<Garage>().cars);
		}
		else
		{
			List<string> keysBySchema = Main.Sington().GetKeysBySchema("Car");
			for (int i = 0; i < keysBySchema.Count; i++)
			{
				GDECarData value;
				// The TryGetCustom result is ignored and the out value is added either way, so
				// list index i always matches key i.
				GDEDataManager.DataDictionary.TryGetCustom(keysBySchema[i], out value);
				carDatas.Add(value);
			}
		}
		List<string> keysBySchema2 = Main.Sington().GetKeysBySchema("SceneData");
		for (int j = 0; j < keysBySchema2.Count; j++)
		{
			GDESceneDataData value2;
			GDEDataManager.DataDictionary.TryGetCustom(keysBySchema2[j], out value2);
			scenes.Add(value2);
		}
	}

	public GDECarData GetCarData(int number)
	{
		// Indexes the list filled by GetDatas, which is in Garage order or key order depending on
		// which source was used.
		return carDatas[number];
	}

	public GDESceneDataData GetMapData(int number)
	{
		return scenes[number];
	}

    public void CheckState2()
    {
        
    }

	private void Start()
	{
	}

	private void OnEnable()
	{
		// Listeners are added on every enable and removed in OnDisable, so enabling the panel
		// again does not stack duplicate handlers.
		leftButton.onClick.AddListener(OnLeft);
		rightButton.onClick.AddListener(OnRight);
		NotificationCenter.DefaultCenter.PostNotification(this, "SetState");
	}

	private void OnDisable()
	{
		leftButton.onClick.RemoveListener(OnLeft);
		rightButton.onClick.RemoveListener(OnRight);
	}

	public void CashReward(int number)
	{
		Main.Sington().GetUserData().money += number;
	}

	public void CarReward(int number)
	{
		// With a Garage present, the car is unlocked in the Garage's list and FreashPage is
		// posted. Otherwise the flag is set on the data store entry and no notification is sent.
		if (Object.FindObjectOfType<Garage>() != null)
		{
			Object.FindObjectOfType<Garage>().cars[number].isunlcok = true;
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
			return;
		}
		List<GDECarData> list = new List<GDECarData>();
		List<string> keysBySchema = Main.Sington().GetKeysBySchema("Car");
		for (int i = 0; i < keysBySchema.Count; i++)
		{
			GDECarData value;
			GDEDataManager.DataDictionary.TryGetCustom(keysBySchema[i], out value);
			list.Add(value);
		}
		list[number].isunlcok = true;
	}

	public void MapReward(int number)
	{
		List<GDESceneDataData> list = new List<GDESceneDataData>();
		List<string> keysBySchema = Main.Sington().GetKeysBySchema("SceneData");
		for (int i = 0; i < keysBySchema.Count; i++)
		{
			GDESceneDataData value;
			GDEDataManager.DataDictionary.TryGetCustom(keysBySchema[i], out value);
			list.Add(value);
		}
		list[number].isunlcok = true;
		NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
		NotificationCenter.DefaultCenter.PostNotification(this, "FreshSceneData");
	}

	public void OnLeft()
	{
		// Pages run from 0 to maxPage - 1. A press on the first page only darkens the left button,
		// and any successful move resets both buttons to white.
		if (selectType1.nowPage > 0)
		{
			rightButton.GetComponent<Image>().color = Color.white;
			leftButton.GetComponent<Image>().color = Color.white;
			selectType1.nowPage--;
		}
		else
		{
			leftButton.GetComponent<Image>().color = Color.black;
		}
	}

	public void OnRight()
	{
		// For example, with maxPage 3, presses move nowPage from 0 to 1 to 2, and the next press
		// only turns the right button black.
		if (selectType1.nowPage < selectType1.maxPage - 1)
		{
			rightButton.GetComponent<Image>().color = Color.white;
			leftButton.GetComponent<Image>().color = Color.white;
			selectType1.nowPage++;
		}
		else
		{
			rightButton.GetComponent<Image>().color = Color.black;
		}
	}
}
