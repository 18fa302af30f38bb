// The rules the screens rest on: saved data seen everywhere, notifications reaching live observers.
using GameDataEditor;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
    /// <summary>
    /// Counts the notifications that reach its Ping method; the assert inside fails the test if one
    /// with another name arrives there.
    /// </summary>
    class Observer : MonoBehaviour
    {
        public int count;
        void Ping(Notification n) { count++; Assert.Equal("Ping", n.name); }
    }

    [Fact]
    public void AChangeThroughOneDataObjectIsSeenThroughAnotherAndAfterALoad()
    {
        GDECarData first, second;
        Main.Sington().GetGameDate().TryGetCustom("Car_1", out first);
        first.nowwheel = first.wheel_list[1];
        Main.Sington().GetUserData().money -= 500;
        // The wheel change and the spend happen before the ingame scene reloads, and second is
        // fetched after it, so the asserts show both outlast the load: 2500 is the balance left
        // once 500 is taken.
        Run("load ingame", "wait 0.1");
        Main.Sington().GetGameDate().TryGetCustom("Car_1", out second);
        Assert.False(second.isunlcok);
        Assert.Equal(first.wheel_list[1].resouce, second.nowwheel.resouce);
        Assert.Equal(2500, Main.Sington().GetUserData().money);
        Assert.False(Main.Sington().GetGameDate().TryGetCustom("NoSuchCar", out second));
    }

    [Fact]
    public void ANotificationReachesItsLiveObserversOnly()
    {
        var kept = new GameObject("Kept").AddComponent<Observer>();
        var gone = new GameObject("Gone").AddComponent<Observer>();
        NotificationCenter.DefaultCenter.AddObserver(kept, "Ping");
        NotificationCenter.DefaultCenter.AddObserver(gone, "Ping");
        // gone is destroyed after it registers, so the post must skip it; kept gets Ping but not
        // Other, which leaves its count at 1.
        Object.DestroyImmediate(gone.gameObject);
        NotificationCenter.DefaultCenter.PostNotification(kept, "Ping");
        NotificationCenter.DefaultCenter.PostNotification(kept, "Other");
        Assert.Equal(1, kept.count);
        Assert.Equal(0, gone.count);
    }
}
