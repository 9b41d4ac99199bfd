using UnityEngine;

/// <summary>
/// Copies obj's world position every frame; rotation is not copied. obj must be assigned.
/// </summary>
public class position : MonoBehaviour
{
    public Transform obj;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = obj.position;
    }
}
