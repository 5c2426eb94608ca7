using System.Collections.Generic;
using UnityEngine;

public class RocketSpawner : MonoBehaviour
{
    public static RocketSpawner Instance { get; private set; }

    public List<GameObject> rocketList = new List<GameObject>();
    public RocketAlertsRenderer render;

    [SerializeField]
    private ShipMoving ship;
    [SerializeField]
    private GameObject rocketPrefab;
    [SerializeField]
    private GameObject trailPrefab;
    [SerializeField]
    private GameObject explosionPrefab;
    [SerializeField]
    private GameObject deathEffectPrefab;
    [SerializeField]
    private GameObject deadRocketPrefab;
    [SerializeField]
    private float spawnInterval = 2;
    [SerializeField]
    private float effectLifetime = 2;

    private bool spawning;
    private float timeToSpawn;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!spawning || !DebuggingState.RocketsEnabled)
            return;

        timeToSpawn -= Time.deltaTime;
        if (timeToSpawn > 0)
            return;

        timeToSpawn = spawnInterval;
        spawnRocket();
    }

    public void StartSpawning()
    {
        spawning = true;
    }

    void spawnRocket()
    {
        // Just outside the camera's view, in any direction around the ship, heading at it.
        Camera cam = Camera.main;
        float distance = new Vector2(cam.orthographicSize * cam.aspect, cam.orthographicSize).magnitude + 1;
        float angle = Random.value * 360;
        Vector3 pos = ship.transform.position + Quaternion.Euler(0, 0, angle) * Vector3.up * distance;

        GameObject obj = Instantiate(rocketPrefab, pos, Quaternion.Euler(0, 0, angle + 180));
        // Rockets tell each other apart from other colliders by this common parent.
        obj.transform.SetParent(transform, true);
        RocketBehavior rocket = obj.GetComponent<RocketBehavior>();
        rocket.ship = ship;
        rocket.statesController = GameStates.Instance;
        rocket.psyst = Instantiate(trailPrefab, obj.transform).GetComponent<ParticleSystem>();
        rocketList.Add(obj);
        rocket.Init(GameGlobalParams.DefaultRocketSpeed);
    }

    public GameObject DrawExplosion(Vector3 position)
    {
        return spawnEffect(explosionPrefab, position);
    }

    public void SpawnDeathEffect(Vector3 position)
    {
        spawnEffect(deathEffectPrefab, position);
    }

    public DeadRocketBehaviour SpawnDeadRocket(Vector3 position, Quaternion rotation)
    {
        return Instantiate(deadRocketPrefab, position, rotation).GetComponent<DeadRocketBehaviour>();
    }

    public Vector3? GetRocketPosInScreenRect(Rect rect)
    {
        return GameStates.GetPosInScreenRect(rocketList, rect);
    }

    GameObject spawnEffect(GameObject prefab, Vector3 position)
    {
        GameObject effect = Instantiate(prefab, position, Quaternion.identity);
        Destroy(effect, effectLifetime);
        return effect;
    }
}
