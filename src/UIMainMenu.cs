using UnityEngine;
using UnityEngine.UI;

public class UIMainMenu : MonoBehaviour
{
    [SerializeField]
    private Text totalCoinsLabel;

    void Start()
    {
        DrawTotalCoins();
    }

    public void DrawTotalCoins()
    {
        totalCoinsLabel.text = MyPlayerPrefs.GetTotalCoins().ToString();
    }
}
