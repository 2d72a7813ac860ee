/*
 * Lets a touch drag the object the camera ray hits, moving it in X and Z while its height stays
 * fixed. The grabbed transform and its offset from the ray origin persist across frames until the
 * first touch ends.
 */
using UnityEngine;

public class ontuch : MonoBehaviour {

    Transform _object;
    Vector3 offSet;

    public virtual void Update()
    {
        Ray camRay;
        foreach (Touch Touched in Input.touches)
        {
            camRay = camera.ScreenPointToRay(Touched.position);
            // The phase is read from the first touch, not the looped one, so only its movement
            // grabs and only its ending releases.
            if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Moved))
            {
                if (!_object)
                {
                    RaycastHit hit = new RaycastHit();
                    if (Physics.Raycast(camRay, out hit, Mathf.Infinity))
                    {
                        _object = hit.transform;
                        offSet = _object.position - camRay.origin;
                    }
                }
            }
            else if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Ended))
            {
                _object = null;
            }
            if (_object)
            {
               
                _object.position = new Vector3(camRay.origin.x + offSet.x, _object.position.y, camRay.origin.z + offSet.z);
            }

        }
    }
}
