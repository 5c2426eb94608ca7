/*
 * Fills a reward slot with the reward's count and a spawned copy of its icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardIconBeh : MonoBehaviour
{
    [SerializeField]
    private Text countLabel;
    [SerializeField]
    private Transform iconSpot;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(Reward reward)
    {
        countLabel.text = reward.Count + string.Empty;

        GameObject icon = GameObject.Instantiate(reward.GetIcon(), transform);
        // The icon is moved under iconSpot's parent and takes iconSpot's world position and local
        // scale, so it sits in the spot's place.
        icon.transform.SetParent(iconSpot.parent);
        icon.transform.position = iconSpot.position;
        icon.transform.localScale = iconSpot.localScale;
    }
}
