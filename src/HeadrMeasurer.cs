/*
 * Setting getSize makes the next Update call GetSize once and clear the flag. For each direct
 * child, GetSize picks the SkinnedMeshRenderer with the tallest world bounds and logs its size. It
 * then adds two cubes: a translucent blue box sized to those bounds and parented to the child, and
 * a thin red plate placed at the top height of the bounds.
 */
using UnityEngine;

public class HeadrMeasurer : MonoBehaviour {


    public bool getSize;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(getSize)
        {
            // The flag is cleared before the call, so the measurement runs once per toggle rather
            // than every frame.
            getSize = false;
            GetSize();
        }
	}

    void GetSize()
    {
        Shader newShader = Shader.Find("Transparent/Diffuse");

        for(int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);

            //find largest head in children
            SkinnedMeshRenderer head = null;
            SkinnedMeshRenderer[] skinnedRends = child.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

            foreach(SkinnedMeshRenderer skRend in skinnedRends)
            {
                if(head == null || head.bounds.size.y < skRend.bounds.size.y)
                {
                    head = skRend;
                }
            }

            // A child with no SkinnedMeshRenderer has no head to measure and is skipped.
            if (head == null) continue;
            Bounds bounds = head.bounds;
            // This is the maximum corner of the bounds, and only its y is used below.
            Vector3 top = bounds.center + bounds.extents;
            float headsize = head.bounds.size.y;


            Debug.Log("Child " + i + ": " + child.gameObject.name + " | Head: " + headsize + " |  Bounds: " + bounds);

            GameObject headObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
            headObj.transform.localScale = head.bounds.size;
            headObj.transform.parent = child;
            headObj.transform.localPosition = bounds.center - child.transform.position;
            headObj.GetComponent<Renderer>().material.shader = newShader;
            headObj.GetComponent<Renderer>().material.color = new Color(0.2f, 0.2f, 0.8f, 0.3f);

            GameObject bubbleGuide = GameObject.CreatePrimitive(PrimitiveType.Cube);
            bubbleGuide.transform.localScale = new Vector3(1, 0.01f, 1);
            // The guide has no parent, so this localPosition is a world position: the child's
            // local position raised by the head's top y.
            bubbleGuide.transform.localPosition = child.transform.localPosition + new Vector3(0, top.y, 0);
            bubbleGuide.GetComponent<Renderer>().material.color = new Color(1f, 0f, 0f, 0.3f);


        }

    }
}
