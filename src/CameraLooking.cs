/*
 * Gives the camera a view of the bus door while the script is enabled. On each enable the camera
 * glides from where it is to the tagged viewpoint over 2.5 s, and on every late update it turns
 * toward the tagged bus door. BusController enables this script and disables the vehicle camera
 * while passengers board or leave.
 */
using UnityEngine;
using System.Collections;

public class CameraLooking : MonoBehaviour
{

    GameObject targetToMove;
    public float damping = 6f;
    public bool smooth = true;
    
    public float minDistance = 10f;
    public string property = string.Empty;
    Color color;
    float alpha = 1f;
    GameObject target;

    Transform _myTransform;

    void OnEnable()
    {
        target = GameObject.FindGameObjectWithTag("busdoor");
        targetToMove = GameObject.FindGameObjectWithTag("cameravwpass");
        StartCoroutine(MoveObject(transform, transform.position, targetToMove.transform.position, 2.5f));
    }

    void Awake()
    {
        _myTransform = transform;
    }

    /// <summary>
    /// i rises by deltaTime/time each frame; with time 2.5 at 60 fps that is about 0.0067 per
    /// frame, so i reaches 1 after about 150 frames, and Lerp clamps so the last step lands on
    /// endPos.
    /// </summary>
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        yield return new WaitForSeconds(0);
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            
            yield return null;
        }
    }

    /// <summary>
    /// LateUpdate runs after the frame's Update calls, so the camera aims at where the door ends
    /// up.
    /// </summary>
    void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {

                Quaternion rotation = Quaternion.LookRotation(target.transform.position - _myTransform.position);
                _myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Only this non-smooth branch updates alpha, fading it toward 0 inside minDistance
                // and back toward 1 outside it.
                _myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward,
                    (target.transform.position - _myTransform.position).normalized);

                float dist = Vector3.Distance(target.transform.position, _myTransform.position);

                if (dist < minDistance)
                {
                    alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);
                }
                else
                {
                    alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 2);
                }
            }
        }
    }
}
