using UnityEngine;

public class TexFlow : MonoBehaviour
{
    private float x, y;

    public float of1 = 1.0f, of2= 1.0f;

    Renderer rend;

    // Use this for initialization
    void Start () {

        rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        x += of1* Time.deltaTime;
        y += of2 * Time.deltaTime;
        // rend.material gives this renderer its own material instance, so only this object
        // scrolls; the offsets grow without limit.
        rend.material.SetTextureOffset("_MainTex", new Vector2(x, y));


    }
}
