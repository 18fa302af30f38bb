// The scenes and prefabs the game's editor would have saved, built in code: each part of the game
// adds its objects in its own file (Scenes.Driving.cs, Scenes.FreeRoam.cs, Scenes.Garage.cs,
// Scenes.Offers.cs).
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static readonly string[] Names = { "ingame", "Garage", "Loading" };
    static bool prefabsMade;

    public static void Register()
    {
        SceneManager.sceneBuilder = Build;
        if (prefabsMade) return;
        prefabsMade = true;
        DrivingPrefabs();
        FreeRoamPrefabs();
        GaragePrefabs();
    }

    static void Build(string name)
    {
        if (name == "ingame") { Driving(); FreeRoam(); }
        if (name == "Garage") { Garage(); Offers(); }
        if (name == "Loading") Make.Obj("Loading").AddComponent<Loading>();
    }

    static partial void DrivingPrefabs();
    static partial void FreeRoamPrefabs();
    static partial void GaragePrefabs();
    static partial void Driving();
    static partial void FreeRoam();
    static partial void Garage();
    static partial void Offers();
}
