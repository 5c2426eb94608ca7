using UnityEngine;

/// <summary>
/// A rocket's wreck: drifts along the velocity it is given and is removed after its lifetime.
/// </summary>
public class DeadRocketBehaviour : MonoBehaviour
{
    [SerializeField]
    private float lifetime = 3;

    private Vector3 velocity;

    public void Init(Vector3 velocity)
    {
        this.velocity = velocity;
        Destroy(gameObject, lifetime);
    }

    void Update()
    {
        transform.position += velocity * Time.deltaTime;
    }
}
