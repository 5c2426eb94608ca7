/*
 * Steers a rocket toward the ship each frame, or flies it straight when NormalBeh is false, and
 * handles what it collides with. Init must run after statesController is set, because the spawner
 * it looks up is used by the trigger, Detonate and TrySetDeathState to remove the rocket from
 * rocketList, spawn effects and refresh alerts. Touching the ship explodes the rocket and calls
 * defeat. Touching a rocket with the same parent kills both, plus any listed rocket within 0.5
 * units.
 */
using UnityEngine;
using System.Collections;


public class RocketBehavior : MonoBehaviour
{
    public bool NormalBeh = false;
    public ShipMoving ship;
    public GameStates statesController;
    public ParticleSystem psyst;

    private RocketSpawner spawner;

    public Quaternion targetRotation;
    private float speed;
    private float defaultSpeed;

    /// <summary>
    /// Makes TrySetDeathState run once, so chained kills spawn a single dead body per rocket.
    /// </summary>
    private bool isDead = false;

    private float previousAngle;

    private float rotationSpeed;


    void Start()
    {
       
    }

    public void Init(float speed, float? rotationSpeed = null)
    {
        spawner = statesController.RocketsSpawner.GetComponent<RocketSpawner>();
        this.speed = speed;
        defaultSpeed = speed;
        // Seeded from the real heading; left at zero, a rocket starting nose-right would flip its
        // sprite on the first frame.
        previousAngle = Vector3.Angle(transform.up, Vector3.left);
        if (rotationSpeed != null)
        {
            this.rotationSpeed = rotationSpeed.Value;
        }
        else
        {
            this.rotationSpeed = GameGlobalParams.DefaultRocketTurnSpeed;
        }
    }


    void Update()
    {
        if (NormalBeh)
        {
            Vector3 v = (ship.transform.position - transform.position).normalized;
            var angle = Vector3.Angle(v, Vector3.up);

            // Vector3.Angle is unsigned, so v.x picks the side; a ship straight to the right gives
            // angle 90 and z 270, which points up along +x.
            if (v.x < 0)
            {
                targetRotation.eulerAngles = new Vector3(0, 0, angle);
            }
            else
            {
                targetRotation.eulerAngles = new Vector3(0, 0, 360 - angle);
            }

            // Turning is capped at rotationSpeed degrees per second.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
           
            transform.position += transform.up * Time.deltaTime * speed;
        }
        else
        {
            transform.position = transform.position + transform.up * Time.deltaTime * speed * 1.18f;
        }

        var newAngle = Vector3.Angle(transform.up, Vector3.left);

        // Mirrors the sprite's x scale when the nose crosses vertical, so it is never drawn upside
        // down.
        if (newAngle > 90 && previousAngle < 90)
        {
            transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
        }
        else if (newAngle < 90 && previousAngle > 90)
        {
            transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
        }

        previousAngle = newAngle;

        // Cosine between the rocket's heading and the ship's forward vector, clamped to 0 when
        // they oppose.
        float angleMag = Mathf.Max(Vector3.Dot(transform.up, ship.GetForwardVector()), 0.0f);
        float minSpeedFactor = 0.93f;
        float frontMagnitude = Vector3.Distance(ship.transform.position , transform.position) * 0.3333f * angleMag;

        // Factor is distance/3 times alignment, never below 0.93: aligned at distance 6 gives 2x
        // speed, head-on gives 0.93x; it applies from the next frame.
        speed = defaultSpeed * (frontMagnitude > minSpeedFactor ? frontMagnitude : minSpeedFactor);
    }


    void OnTriggerEnter(Collider other)
    {
        var averageVec = (transform.up + other.transform.up) / 2;
        Vector3 myVecMod = transform.up;
        Vector3 hisVecMod = other.transform.up;

        // A t of 2 swings each heading past the bisector by the same angle, so each wreck leaves
        // roughly along the other's heading.
        myVecMod = Vector3.SlerpUnclamped(myVecMod, averageVec, 2.0f);
        hisVecMod = Vector3.SlerpUnclamped(hisVecMod, averageVec, 2.0f);

        if (other.gameObject == ship.gameObject)
        {
            spawner.rocketList.Remove(gameObject);
            Destroy(gameObject);
            var explosionObj = spawner.DrawExplosion(ship.transform.position);
            // The trail is moved under the explosion so it outlives the destroyed rocket.
            psyst.gameObject.transform.parent = explosionObj.transform;
            psyst.gameObject.transform.localScale = Vector3.one;

            foreach (ParticleSystem shipParticles in ship.GetComponent<ShipMoving>().psysts)
            {
                // Ship particles are moved under the states controller, so they persist after the
                // crash.
                shipParticles.gameObject.transform.parent = statesController.gameObject.transform;
                shipParticles.gameObject.transform.localScale = Vector3.one;
                shipParticles.gameObject.transform.localPosition = Vector3.zero;
            }
            statesController.defeat();
        }
        else if (other.gameObject.transform.parent == gameObject.transform.parent)
        {
            var pos = transform.position;
            VibrationManager.Instance.Vibrate(20);
            TrySetDeathState(myVecMod);
            other.gameObject.GetComponent<RocketBehavior>().TrySetDeathState(hisVecMod);

            // Iterates a copy because TrySetDeathState removes entries from rocketList; the two
            // colliders are already dead and return early.
            System.Array.ForEach(spawner.rocketList.ToArray(), (rocket) =>
            {
               
                if ((rocket.transform.position - pos).magnitude < 0.5f)
                {
                    var dir = (rocket.transform.position - pos);
                    rocket.GetComponent<RocketBehavior>().TrySetDeathState(dir);
                }
            });
        }
            // Runs after every trigger contact, even one that matched neither branch.
            spawner.render.UpdateAlerts();
    }

    public void Detonate()
    {
        var position = transform.position;
        var explosionObj = spawner.DrawExplosion(position);
        psyst.gameObject.transform.parent = explosionObj.transform;
        psyst.gameObject.transform.localScale = Vector3.one;
        spawner.rocketList.Remove(gameObject);
        // Deactivates at once, since Destroy only takes effect at the end of the frame.
        gameObject.SetActive(false);

        Destroy(gameObject);

        spawner.render.UpdateAlerts();
    }

    public void DelayedDetonate(float delay)
    {
        StartCoroutine(DelayedDetonate_(delay));
    }

    IEnumerator DelayedDetonate_(float delay)
    {
        yield return new WaitForSeconds(delay);
        Detonate();
    }

    public void TrySetDeathState(Vector3 newDirection)
    {
        if (isDead)
        {
            return;
        }

        isDead = true;
        var position = transform.position;

        spawner.SpawnDeathEffect(position);
        var deadRb = spawner.SpawnDeadRocket(position, transform.rotation);
        deadRb.transform.localScale = transform.localScale;
        psyst.gameObject.transform.parent = deadRb.transform;
        psyst.gameObject.transform.localScale = Vector3.one;
        var em = psyst.emission;
        em.enabled = false;
        // Emission stops so live particles fade; the component is removed after 3 seconds.
        Destroy(psyst, 3.0f);

        spawner.rocketList.Remove(gameObject);
        gameObject.SetActive(false);

        Destroy(gameObject);

        // Normalizing makes the wreck move at the rocket's current speed.
        newDirection = newDirection.normalized;

        deadRb.Init(newDirection * speed);
    }
}
