using UnityEngine;

 public class SmoothFollow : MonoBehaviour {
     
     public Transform target;
     // The distance in the x-z plane to the target
     public float distance = 10.0f;
     // the height we want the camera to be above the target
     public float height = 5.0f;
     /// <summary>
     /// Damping values scale Time.deltaTime as a lerp factor; at 60 fps 2.0 moves about 3% of the
     /// remaining gap per frame.
     /// </summary>
     public float heightDamping = 2.0f;
     public float rotationDamping = 3.0f;
     

     // Update is called once per frame
     void LateUpdate () {
         // Early out if we don't have a target
         if (!target)
         return;
    
     // Calculate the current rotation angles
     float wantedRotationAngle = target.eulerAngles.y;
     float wantedHeight = target.position.y + height;
     
     // LerpAngle takes the short way round, so 350 to 10 degrees turns through 0.
     float currentRotationAngle = transform.eulerAngles.y;
     float currentHeight = transform.position.y;
     
     // Damp the rotation around the y-axis
     currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
     
     // Damp the height
     currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
     
     // Convert the angle into a rotation
     var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
     
     // Set the position of the camera on the x-z plane to:
     // distance meters behind the target
     transform.position = target.position;
     // Only yaw is used, so the target's pitch and roll never tilt the offset; distance 10 puts
     // the camera 10 units behind.
     transform.position -= currentRotation * Vector3.forward * distance;
     
     // Set the height of the camera
     transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
     
     // Always look at the target
     transform.LookAt (target);
     }
 }
