/*
 * Lets the user drag this object with the mouse on a fixed camera-depth plane, and logs a message
 * every frame while its x lies between 4.9 and 5.5.
 */
using UnityEngine;


public class TestDrag : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x >=4.9)
        {
            if(transform.position.x <=5.5)
            {
                Debug.Log("HOBBBBAAAA LAALAAA");
            }
        }
    }

    private void OnMouseDrag()
    {
        // Reuses the depth recorded in OnMouseDown, so the cursor maps onto the same plane for the
        // whole drag.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        
    }

    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);

        // The offset between the object and the cursor's world point keeps the grabbed spot under
        // the cursor, rather than snapping the object's centre to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new
                Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Debug.Log("##########################");
    }

}
