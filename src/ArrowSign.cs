/*
 * Makes this object's renderer blink: one timer enables it every 0.4 s, and another disables it
 * every 0.8 s after a one-second delay.
 */
using UnityEngine;

public class ArrowSign : MonoBehaviour
{
    Renderer ren;
    float time;
	void Start () {
        ren = GetComponent<Renderer>();
        InvokeRepeating("show", 0, 0.4f);
        InvokeRepeating("hide", 1, 0.8f);
	
	}

    private void show()
    {
        ren.enabled = true;
    }
    private void hide()
    {
        ren.enabled = false;
    }
	
}
