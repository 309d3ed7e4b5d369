/*
 * Test component that logs a line whenever another 2D collider enters its trigger.
 */
using UnityEngine;

public class ColliderTester : MonoBehaviour
{
    public ColliderTester()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D trigger)
    {
        Debug.Log("ColliderTester > Collider entered");
    }
}
