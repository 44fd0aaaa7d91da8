using UnityEngine;

public class TouchToMouse : MonoBehaviour
{
    void Update()
    {
#if !UNITY_EDITOR
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        foreach (Touch touch in Input.touches)
        {
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (touch.phase == TouchPhase.Began)
                {
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }
        }
#endif
    }
}
