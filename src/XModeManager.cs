using UnityEngine;

/// <summary>
/// Factory mode: entering a factory makes it current and shows the factory panel; leaving hides it.
/// </summary>
public class XModeManager : MonoBehaviour
{
    public static XModeManager instance;
    public GameObject factoryPanel;
    public FactoryPoint nowFactory;

    void Awake()
    {
        instance = this;
    }

    public void EnterFactory(FactoryPoint point)
    {
        nowFactory = point;
        factoryPanel.SetActive(true);
    }

    public void ExitFactory()
    {
        nowFactory = null;
        factoryPanel.SetActive(false);
    }
}
