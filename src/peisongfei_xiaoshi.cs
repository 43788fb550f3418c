using UnityEngine;

public class peisongfei_xiaoshi : MonoBehaviour
{
    private int count;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Removes the delivery-fee row once it is the grid's only child, meaning every dish has
        // been removed.
        if (transform.gameObject.transform.parent.childCount == 1)
        {
            Destroy(gameObject);
        }
    }
}
