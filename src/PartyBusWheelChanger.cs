/*
 * Swaps the wheel model under this object for a prefab loaded from Resources by name. UpdateWheel
 * skips the swap when the current wheel already has that name. UpdateWheelItem loads
 * "Wheel/"+name, removes the old wheel, and instantiates the new one as a child that copies the
 * prefab's local transform. ResourceName reads the current wheel resource for carName from game
 * data.
 */
using UnityEngine;

public class PartyBusWheelChanger : MonoBehaviour {
	public GameDataEditor.GDEItemData wheelData;
	public GameObject currentWheel;
	public GameObject wheelPrefab;
	public string carName;
	public string ResourceName { get {
			GameDataEditor.GDECarData carData;
			GameDataEditor.DictionaryExtensions.TryGetCustom<string, object, GameDataEditor.GDECarData>(Main.Sington().GetGameDate(), carName,out carData);
			return carData.nowwheel.resouce;
		  } 
	}
	public void UpdateWheel(string wheelname)
	{
		if (currentWheel != null)
		{
			if (currentWheel.name == wheelname)
			{
				return;
			}
		}
		UpdateWheelItem(wheelname);
		  
	 }
	[ContextMenu("UpdateWheelItem")]
	public void UpdateWheelItem(string wheelname)
	{
		wheelPrefab = Resources.Load<GameObject>("Wheel/"+wheelname);
		if (wheelPrefab != null)
		{
			DestroyOldWheel();
			currentWheel = GameObject.Instantiate(wheelPrefab);
			currentWheel.transform.parent = this.transform;

			currentWheel.transform.localPosition = wheelPrefab.transform.localPosition;
			currentWheel.transform.localRotation = wheelPrefab.transform.localRotation;
			currentWheel.transform.localScale = wheelPrefab.transform.localScale;
			// Renaming to the prefab name drops the "(Clone)" suffix that Instantiate adds, so
			// UpdateWheel's name check can match later.
			currentWheel.name = wheelPrefab.name;
		}
		else
		{
			Debug.Log("Can not fint target wheel :"+ wheelname);
		}
	}

	[ContextMenu("DestroyOldWheelItem")]
	void DestroyOldWheel() {
        if (currentWheel == null)
        {
            // With no tracked wheel, every child of this object is destroyed, not only wheels.
            for (int i = this.transform.childCount - 1; i >= 0; i--)
            {
                DestroyWheel(this.transform.GetChild(i).gameObject);
            }
        }
        else
        {
            DestroyWheel(currentWheel);
        }
	}

	void DestroyWheel(GameObject wheel)
	{
		if (Application.isPlaying)
		{
			Object.Destroy(wheel);
		}
		else
		{
			Object.DestroyImmediate(wheel);
		}
	}

}
