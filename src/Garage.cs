using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage: holds the cars from the data and the current car; the strips report the centred
/// car or item here and it is shown on the car preview.
/// </summary>
public class Garage : MonoBehaviour
{
    public List<GDECarData> cars = new List<GDECarData>();

    public int nowCar;

    public BuyCarControl buyCarControl;

    public PaintItemControl paintItemControl;

    public WheelItemControl wheelItemControl;

    public ImageItemControl imageItemControl;

    public Image paintView;

    public PartyBusWheelChanger wheelChanger;

    public Image imageView;

    private void Awake()
    {
        List<string> keys = Main.Sington().GetKeysBySchema("Car");
        for (int i = 0; i < keys.Count; i++)
        {
            GDECarData car;
            Main.Sington().GetGameDate().TryGetCustom(keys[i], out car);
            cars.Add(car);
        }
    }

    private void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeImage");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");
        ShowCar();
    }

    public void BuyCarDragEnd(int i)
    {
        nowCar = i;
        paintItemControl.FreshView(true);
        wheelItemControl.FreshView(true);
        imageItemControl.FreshView(true);
        ShowCar();
    }

    public void PaintDragEnd(int i)
    {
        ShowPaint(cars[nowCar].paint_list[i]);
    }

    public void WheelDragEnd(int i)
    {
        ShowWheel(cars[nowCar].wheel_list[i]);
    }

    public void ImageDragEnd(int i)
    {
        ShowImage(cars[nowCar].image_list[i]);
    }

    private void ChangeColor(Notification notification)
    {
        ShowPaint(((CarItemsView)notification.sender)._data);
    }

    private void ChangeWheel(Notification notification)
    {
        ShowWheel(((CarItemsView)notification.sender)._data);
    }

    private void ChangeImage(Notification notification)
    {
        ShowImage(((CarItemsView)notification.sender)._data);
    }

    private void FreashPage(Notification notification)
    {
        buyCarControl.freshData();
        paintItemControl.FreshView();
        wheelItemControl.FreshView();
        imageItemControl.FreshView();
    }

    /// <summary>
    /// The data keeps no chosen paint or image, so a car is shown with its first ones and its
    /// saved wheel.
    /// </summary>
    private void ShowCar()
    {
        wheelChanger.carName = cars[nowCar].Key;
        wheelChanger.UpdateWheel(wheelChanger.ResourceName);
        ShowPaint(cars[nowCar].paint_list[0]);
        ShowImage(cars[nowCar].image_list[0]);
    }

    private void ShowPaint(GDEItemData item)
    {
        paintView.color = item.paintcolor;
    }

    /// <summary>
    /// Any wheel is mounted for a look; only an unlocked one is kept as the car's wheel.
    /// </summary>
    private void ShowWheel(GDEItemData item)
    {
        wheelChanger.UpdateWheel(item.resouce);
        if (item.isunlcok)
        {
            cars[nowCar].nowwheel = item;
        }
    }

    private void ShowImage(GDEItemData item)
    {
        imageView.overrideSprite = Resources.Load<Sprite>("Image/" + item.resouce);
    }
}
