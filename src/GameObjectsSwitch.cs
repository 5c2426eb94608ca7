/*
 * Radio-style switch: button i activates object i and deactivates every other object in
 * objsToSwitch.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameObjectsSwitch : MonoBehaviour
{
    [SerializeField]
    private Button[] toggleObjButtons;

    [SerializeField]
    private GameObject[] objsToSwitch;

    void Start()
    {
        for (var i = 0; i < objsToSwitch.Length; i++)
        {
            // Copies i for each pass; the for variable is shared, so without this every listener
            // would see i equal to objsToSwitch.Length.
            int i_ = i;
            toggleObjButtons[i].onClick.AddListener(() => 
            {
                for(var j = 0; j < objsToSwitch.Length; j++)
                {
                    objsToSwitch[j].SetActive(i_ == j);
                }
            });
        }
    }

    void Update()
    { }
}
