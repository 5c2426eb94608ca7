/*
 * Starts the timer and ties rocket spawning to the tutorial, then drops a bubble at a random
 * visible point every BubblesSpawnTimespan seconds, keeping each one in a list that
 * GetBubblePosInScreenRect searches against a screen rect.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameStates : MonoBehaviour
{
    public static GameStates Instance { get; private set; }

    public GameObject RocketsSpawner;

    [SerializeField]
    private Timer timer;
    [SerializeField]
    private TutorialController tutorial;
    [SerializeField]
    private GameObject bubblePrefab;

    private readonly List<GameObject> bubbles = new List<GameObject>();
    private float timeToBubble;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        timer.onGameStarted();
        // Rockets come only once the tutorial says it is ready for them.
        tutorial.AddReadyToSharksSpawnEventListener(RocketsSpawner.GetComponent<RocketSpawner>().StartSpawning);
    }

    void Update()
    {
        // timeToBubble starts at 0, so the first bubble spawns on the first Update.
        timeToBubble -= Time.deltaTime;
        if (timeToBubble > 0)
            return;

        timeToBubble = GameGlobalParams.BubblesSpawnTimespan;
        // A point that the camera sees.
        Camera cam = Camera.main;
        float halfHeight = cam.orthographicSize;
        // orthographicSize is half the view height in world units, so with size 5 and aspect 2 a
        // bubble lands within 10 of the camera in x and 5 in y.
        float halfWidth = halfHeight * cam.aspect;
        Vector3 pos = new Vector3(cam.transform.position.x + Random.Range(-halfWidth, halfWidth), cam.transform.position.y + Random.Range(-halfHeight, halfHeight), 0);
        bubbles.Add(Instantiate(bubblePrefab, pos, Quaternion.identity));
    }

    public void defeat()
    {
        timer.onGameEnd();
    }

    public Vector3? GetBubblePosInScreenRect(Rect rect)
    {
        return GetPosInScreenRect(bubbles, rect);
    }

    /// <summary>
    /// The screen point of the first object that the main camera shows inside the rect, else null.
    /// </summary>
    public static Vector3? GetPosInScreenRect(List<GameObject> objects, Rect rect)
    {
        Camera cam = Camera.main;
        foreach (GameObject obj in objects)
        {
            Vector3 screenPos = cam.WorldToScreenPoint(obj.transform.position);
            // Bubbles are checked in spawn order, so the oldest one inside the rect wins.
            if (rect.Contains(screenPos))
                return screenPos;
        }
        return null;
    }
}
