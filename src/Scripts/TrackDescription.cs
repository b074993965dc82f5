using UnityEngine;

public class TrackDescription : MonoBehaviour
{
    /// <summary>
    /// Public serialized field, so its value comes from the inspector or prefab.
    /// </summary>
    public Vector3 endPointOffset;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
