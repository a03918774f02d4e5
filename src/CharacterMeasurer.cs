/*
 * Debug tool that measures each child character when getSize is set. It logs the neck height and
 * head mesh height, wraps the head in a translucent blue box and marks the top of the head with a
 * thin red plane.
 */
using UnityEngine;

public class CharacterMeasurer : MonoBehaviour
{
	public bool getSize;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (getSize)
		{
			// The flag is cleared before measuring, so each time it is set runs exactly one pass.
			getSize = false;
			
			GetSize();
		}
	}
	
	
	private void GetSize()
	{
		
		Shader shader = Shader.Find ("Transparent/Diffuse");
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			
			// Each child needs this exact bone path, and the neck's first child is treated as the
			// head.
			Transform neck = child.transform.Find("Root/Pelvis/Spine1/Spine2/Neck1/Neck2");
			float neckPos = neck.position.y;
			
			Transform head = neck.GetChild(0);
			
			SkinnedMeshRenderer headMesh = null;
			SkinnedMeshRenderer[] meshes = head.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach(SkinnedMeshRenderer mesh in meshes)
			{
				// The skinned mesh with the tallest bounds is kept as the head mesh.
				if(headMesh == null || headMesh.bounds.size.y < mesh.bounds.size.y)
				{
					headMesh = mesh;
				}
			}
			
			Bounds bound = headMesh.bounds;
			// Center plus extents is the maximum corner, so ext.y is the world-space top of the
			// head.
			Vector3 ext = (bound.center + bound.extents);
			
			float headSize = headMesh.bounds.size.y;
			Debug.Log("Child " + i + ": " + child.gameObject.name + " | Neck:" + neckPos + " | Head: " + headSize + " | Total: " + (neckPos + headSize) + " |  Total2: " + ext.y + " | Bounds: " + bound);
			
			GameObject headObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
			headObj.transform.localScale = headMesh.bounds.size;
			headObj.transform.parent = neck;
			headObj.transform.position = bound.center;
			headObj.GetComponent<Renderer>().material.shader = shader;
			headObj.GetComponent<Renderer>().material.color = new Color(0.2f, 0.2f, 0.8f, 0.3f);

			GameObject line = GameObject.CreatePrimitive(PrimitiveType.Cube);
			line.transform.localScale = new Vector3(1.0f, 0.01f, 1.0f);
			line.transform.position = new Vector3(child.transform.position.x, ext.y, child.transform.position.z);
			line.GetComponent<Renderer>().material.color = new Color(1.0f, 0.0f, 0.0f, 0.3f);
		}
	}
}
