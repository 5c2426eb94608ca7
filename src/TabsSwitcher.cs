/*
 * Switches between overlapping tab bodies by reordering them as siblings, and hides the selected
 * tab's button. Start binds each button to selectTab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TabsSwitcher : MonoBehaviour
{
    [SerializeField]
    private RectTransform container;

    [SerializeField]
    private UITab[] tabs;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < tabs.Length; ++i)
        {
            // Copied to a local so that each listener captures its own tab rather than the loop
            // variable.
            UITab tab = tabs[i];
            tabs[i].switchButton.onClick.AddListener(() => selectTab(tab));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void selectTab(UITab tabToSelect)
    {
        foreach (UITab tab in tabs)
        {
            tab.switchButton.gameObject.SetActive(true);
        }

        // In array order up to and including the selected tab, each body is moved to index Length
        // - 1, the last slot when the container holds only the bodies. The selected body therefore
        // ends on top. For example, selecting tabs[1] moves body 0 and then body 1.
        for (int i = 0; i < tabs.Length; ++i)
        {
            tabs[i].body.transform.SetSiblingIndex(tabs.Length - 1);
            if (tabs[i] == tabToSelect)
                break;
        }

        tabToSelect.switchButton.gameObject.SetActive(false);
    }

    [Serializable]
    public class UITab
    {
        public RectTransform body;
        public Button switchButton;
    }
}
