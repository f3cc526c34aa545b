/*
 * Eases the camera toward the target object on every physics step, working out the chase direction
 * in the target's depth plane so only x and y drive the movement, then blending in the offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public GameObject target;
    public Vector3 offset;
    Vector3 targetPos;
    // Start is called before the first frame update
    void Start()
    {
        targetPos = transform.position;
    }
    void FixedUpdate() {
        cameraFollow();
    }
    void cameraFollow()
    {
        // With no target assigned, the camera does not move.
        if (target)
        {
            Vector3 posNoZ = transform.position;
            posNoZ.z = target.transform.position.z;
            Vector3 direction = target.transform.position - posNoZ;
            // Speed grows with distance at five units per second per unit of gap, so a gap of 2
            // moves at 10 and the camera slows as it closes in.
            interpVelocity = direction.magnitude * 5f;
            targetPos = transform.position + (direction.normalized * interpVelocity * Time.deltaTime);
           

            // Moving a quarter of the remaining way to the stepped point plus offset each fixed
            // step adds a second layer of smoothing on top of the velocity step.
            transform.position = Vector3.Lerp( transform.position, targetPos + offset, 0.25f);

        }
    }
}
