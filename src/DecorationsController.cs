using UnityEngine;

public class DecorationsController : MonoBehaviour
{
    [SerializeField]
    private GameObject fishesPrefab;
    [SerializeField]
    private GameObject whalePrefab;

    private ShipMoving hero;
    private DecorativeFishesBehaviour fishes;
    private DecorativeFishesBehaviour whale;

    // Use this for initialization
    void Start()
    {
        hero = FindObjectOfType<ShipMoving>();
        fishes = respawnDecoration(fishes, fishesPrefab, getNewDecorPosition());
        // The whale is shifted 5 to 11 units vertically, with a random choice of up or down.
        whale = respawnDecoration(whale, whalePrefab, getNewDecorPosition() * 2 - hero.transform.position);
        whale.transform.position += Vector3.up * (Random.value * 6 + 5) * (Random.value > .5f ? 1 : -1);
    }

    // Update is called once per frame
    void Update()
    {
        // When a decoration drifts too far from the hero, it is moved back in front instead of
        // destroyed. The limit is 35 units for fish and 86 for the whale.
        if (Vector3.Distance(fishes.transform.position, hero.transform.position) > 35)
        {
            fishes = respawnDecoration(fishes, fishesPrefab, getNewDecorPosition());
        }
        if (Vector3.Distance(whale.transform.position, hero.transform.position) > 86)
        {
            whale = respawnDecoration(whale, whalePrefab, getNewDecorPosition() * 2 - hero.transform.position);
            whale.transform.position += Vector3.up * (Random.value * 6 + 5) * (Random.value > .5f ? 1 : -1);
        }
    }

    private Vector3 getNewDecorPosition()
    {
        // The position is 15 to 30 units along the hero's forward vector, plus a vertical offset
        // of -3 to 3.
        return hero.GetForwardVector() * (15 + Random.value * 15) + hero.transform.position + new Vector3(0, Random.value * 6 - 3, 0);
    }

    private DecorativeFishesBehaviour respawnDecoration(DecorativeFishesBehaviour beh, GameObject prefab, Vector3 pos)
    {
        // The first call instantiates the decoration; later calls reuse the same instance.
        if (beh == null)
        {
            beh = Instantiate(prefab, pos, transform.rotation).GetComponent<DecorativeFishesBehaviour>();
            // worldPositionStays is true, so the decoration keeps its spawn position after being
            // parented.
            beh.transform.SetParent(transform, true);
        }
        else
        {
            beh.transform.position = pos;
        }
        // Decorations placed left of the hero get a 180° rotation, which reverses their -right
        // travel. The y scale is mirrored so they are not drawn upside down. A decoration that
        // already faces the right way is left as it is.
        if ((pos.x < hero.transform.position.x) != (beh.transform.localScale.y < 0))
        {
            var scale = beh.transform.localScale;
            scale.y *= -1;
            beh.transform.localScale = scale;
            beh.transform.localEulerAngles += new Vector3(0, 0, 180);
        }
        return beh;
    }
}
