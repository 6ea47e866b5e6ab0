/*
 * While canmove is set from outside, spins the object about its forward axis and scrolls three
 * renderers' textures horizontally.
 */
using UnityEngine;

public class AssXiDaoTou_RotateCtr : MonoBehaviour 
{
    public Renderer myrenderer;
    public Renderer myrenderer1;
    public Renderer myrenderer2;
    public bool canmove;
    public float t;
	public float scrollSpeed = 0.5f;
    void Start () 
    {
        canmove = false;
    }
	
	void Update ()
	{
        if(canmove)
        {
            transform.Rotate(Vector3.forward, t);
            // The offset comes from total time rather than accumulating; with scrollSpeed 0.5 at 4
            // s the offset is -2.
            float offset = -Time.time * scrollSpeed;
            myrenderer.material.mainTextureOffset = new Vector2(offset, 0.1f);
            myrenderer1.material.mainTextureOffset = new Vector2(offset, 0.1f);
            myrenderer2.material.mainTextureOffset = new Vector2(offset, 0.1f);

        }
	}
}
