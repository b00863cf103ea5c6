using UnityEngine;

public class MenuBackground : MonoBehaviour
{
	void Awake ()
	{
	    // don't display along the side
	    RectTransform rt = GetComponent<RectTransform>();
	    // Zero offsets make the rect match its anchors exactly.
	    rt.offsetMin = new Vector2(0, 0);
	    rt.offsetMax = new Vector2(0, 0);
    }
}
