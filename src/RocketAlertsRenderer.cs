using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One alert at the screen's edge for each listed rocket that the camera does not see.
/// </summary>
public class RocketAlertsRenderer : MonoBehaviour
{
    [SerializeField]
    private GameObject alertPrefab;

    private readonly List<GameObject> alerts = new List<GameObject>();

    void Update()
    {
        UpdateAlerts();
    }

    public void UpdateAlerts()
    {
        Rect screen = new Rect(0, 0, Screen.width, Screen.height);
        Camera cam = Camera.main;
        int shown = 0;
        foreach (GameObject rocket in RocketSpawner.Instance.rocketList)
        {
            Vector3 screenPos = cam.WorldToScreenPoint(rocket.transform.position);
            if (screen.Contains(screenPos))
                continue;

            if (shown == alerts.Count)
                alerts.Add(Instantiate(alertPrefab, transform));
            alerts[shown].SetActive(true);
            alerts[shown].transform.position = new Vector3(Mathf.Clamp(screenPos.x, 0, Screen.width), Mathf.Clamp(screenPos.y, 0, Screen.height), 0);
            shown++;
        }

        for (int i = shown; i < alerts.Count; ++i)
            alerts[i].SetActive(false);
    }
}
