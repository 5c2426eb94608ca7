/*
 * Debug button: each click adds one coin to the stored total and redraws the coin count in the
 * main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_AddCoinsButton : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            MyPlayerPrefs.SetTotalCoins(MyPlayerPrefs.GetTotalCoins() + 1);
            FindObjectOfType<UIMainMenu>().DrawTotalCoins();
        });
    }

    void Update()
    {}
}
