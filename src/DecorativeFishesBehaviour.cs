using UnityEngine;

public class DecorativeFishesBehaviour : MonoBehaviour
{
    [SerializeField]
    private float speed;
    
    // Use this for initialization
    void Start()
    {}

    // Update is called once per frame
    void Update()
    {
        // Moves speed units per second along local -right, independent of frame rate.
        transform.position += -transform.right * speed * Time.deltaTime;
    }
}
