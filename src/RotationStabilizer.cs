using UnityEngine;

/// <summary>
/// This class is used to stop the car from rolling over.
/// if the car is rolling over in the x or y axis, it will attempt to rotate it 
/// </summary>
public class RotationStabilizer : MonoBehaviour
{
    void Start( )
    {
        
     
    }

    /// <summary>
    /// Feeds quaternion components, not angles, to Rotate; the tagged "Etrain" object leaves its y
    /// axis alone.
    /// </summary>
    void Update( )
    {
        if (tag == "Etrain"){
        transform.Rotate (-transform.rotation.x, 0, 0);}
        else{
		transform.Rotate (-transform.rotation.x, -transform.rotation.y, 0);
        }
    }
}
