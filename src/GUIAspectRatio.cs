using UnityEngine;

// This can help you resize a GUIText or a 2D sprite to keep the same aspect ratio
public class GUIAspectRatio : MonoBehaviour 
{
	public Vector2 scaleOnRatio1 = new Vector2( 0.001f, 0.001f);
    private Transform myTrans;
    private float widthHeightRatio;

    void Start()
    {
		myTrans = transform;
		SetScale();
    }
    
    void Update()
    {
		SetScale();
    }

    void SetScale()
    {
        widthHeightRatio = (float)Screen.width / (float)Screen.height;
        // Y scale follows the screen ratio, e.g. 1920x1080 with 0.001 gives about 0.00178;
        // recomputed every frame to follow resizes.
        myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y,1);
    }
}
