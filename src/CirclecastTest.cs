/*
 * Each physics step casts a circle downward from this object to find ground, skipping the player
 * layer, and marks the first close hit with debug lines, logs and gizmos. CheckGrounded stores
 * three things in fields that OnDrawGizmos reads: the hit, the rim point of the circle facing it,
 * and a point 0.5 units along the surface.
 */
using UnityEngine;

public class CirclecastTest : MonoBehaviour
{
    private Transform body;

    RaycastHit2D hit;
    RaycastHit hits;

    Vector3 nextPosition = Vector3.zero;
    Vector3 originPoint = Vector3.zero;

    public float radius = 0.1f;
    void Start()
    {
        body = transform;
        
    }

    void FixedUpdate()
    {
        CheckGrounded(body, radius);
    }

    void SphereCast()
    {
        hit = Physics2D.CircleCast(transform.position, radius, Vector3.down, 2);
        if (hit)
        {
            var pointVector = (Vector3)hit.point - new Vector3(transform.position.x, transform.position.y);
            var reflect = Vector3.Reflect(pointVector, hit.normal);

            Debug.DrawLine(transform.position, hit.point, Color.red);
            Debug.DrawRay(hit.point, reflect, Color.green);

            var hitToCenterVector = new Vector2(transform.position.x, transform.position.y) - hit.point;

            Debug.Log("Reflect angle = " + Vector3.Angle(hitToCenterVector, reflect));

            Debug.Log("Surface name: " + hit.collider.name);
        }
    }

    bool CheckGrounded(Transform center, float radius)
    {
        RaycastHit2D[] hits;
        // Casts a radius-sized circle one unit straight down and collects every collider it
        // crosses, not just one.
        hits = Physics2D.CircleCastAll(center.position, radius, Vector2.down, 1);
        for (int i = 0; i < hits.Length; i++)
        {
            hit = hits[i];
            if (hit.collider.gameObject.layer != LayerMask.NameToLayer(PhysicalLayers.PLAYER))
            {
                var hitPointToCentroidVector = (hit.centroid - hit.point).normalized;

                var pointLeftOfCentroid = new Vector2(hit.centroid.x - 1, hit.centroid.y);
                var centroidRightVector = (hit.centroid - pointLeftOfCentroid).normalized;

                // Unsigned angle between the hit-to-centroid direction and +x. For a hit straight
                // below the centroid it is 90 degrees, so bodyPos lands one radius under the
                // body's center, on the rim facing the contact.
                var angle = Vector2.Angle(hitPointToCentroidVector, centroidRightVector);
                var bodyPos = new Vector3((body.position.x - (radius * Mathf.Cos(angle * Mathf.Deg2Rad))), (body.position.y - (radius * Mathf.Sin(angle * Mathf.Deg2Rad))), body.position.z);
                
                originPoint = bodyPos; 

                var pointYDiffer = Mathf.Abs(hit.point.y - bodyPos.y);
                // Only contacts within 0.3 units vertically of that rim point count as ground;
                // farther hits fall through to the next one.
                if(pointYDiffer <= 0.3f)

                {

                    var pointAboveHit = new Vector2(hit.point.x, hit.point.y + 1);
                    var downVector = hit.point - pointAboveHit;

                    var reflectedDown = Vector2.Reflect(downVector, hit.normal);

                    var upVector = pointAboveHit - hit.point;

                    // Reflecting straight down about the normal tilts it by twice the surface
                    // slope from up, so halving gives the slope; flat ground gives 0.
                    var normalAngle = Vector3.Angle(upVector, reflectedDown) / 2;

                    var angleSign = 0f;
                    // The sign makes normals that lean right negative. A normal 30 degrees right
                    // gives -30, so nextPosition is hit.point + (0.433, -0.25), 0.5 units down the
                    // surface.
                    if(reflectedDown.x > 0)
                    {
                        angleSign = -1;
                    }
                    else
                    {
                        angleSign = 1;
                    }

                    normalAngle = normalAngle * angleSign;

                    nextPosition = new Vector3(hit.point.x + (Mathf.Cos(normalAngle * Mathf.Deg2Rad)*0.5f), hit.point.y + (Mathf.Sin(normalAngle * Mathf.Deg2Rad) * 0.5f), 0);
                    Debug.DrawLine(pointAboveHit, hit.point, Color.gray);
                    Debug.DrawRay(hit.point, reflectedDown, Color.black);

                    Debug.Log("Angle normal = " + normalAngle);

                    Debug.DrawLine(center.position, bodyPos, Color.green);
                    Debug.DrawLine(hit.centroid, hit.point, Color.red);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Draws the latest stored points; before any hit they all sit at the origin.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.DrawSphere(originPoint, 0.025f);
        Gizmos.DrawSphere(hit.point, 0.025f);
        Gizmos.DrawSphere(nextPosition, 0.05f);
    }
}
