using UnityEngine;

public class AtlasSprites : MonoBehaviour
{

    private Vector4[] atlases;				// The array of all atlas percentages
    private int currFaceNum;				// The number of the atlas we're currently using
    /// <summary>
    /// With one atlas, the frame index is always 0 and the whole texture (0,0,1,1) is shown.
    /// </summary>
    private int numSprites = 1;				// The number of atlases we have

    void Awake()
    {

        // Init the arrays
        atlases = new Vector4[numSprites];

        // Create the array elements
        atlases[0] = new Vector4(0, 0, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {

        // Make the next sprite (24 fps)
        currFaceNum = (int)(Time.time * 24) % numSprites;

    }

    /// <summary>
    /// Sent on every render so the shader's _AtlasSegment follows the frame chosen in Update.
    /// </summary>
    void OnWillRenderObject()
    {

        // Set the visible area of the texture
        GetComponent<Renderer>().material.SetVector("_AtlasSegment", atlases[currFaceNum]);

    }

    public void SetTexture(Texture p_tNewTexture)
    {
        // Renderer.material gives this renderer its own material copy, so other objects that share
        // the material keep their texture.
        GetComponent<Renderer>().material.mainTexture = p_tNewTexture;
    }
}
