using UnityEngine;

public class ShipMoving : MonoBehaviour
{
    public ParticleSystem[] psysts;

    /// <summary>
    /// The heading along the same axis that rockets fly along.
    /// </summary>
    public Vector3 GetForwardVector()
    {
        return transform.up;
    }
}
