using System;
using UnityEngine;

/// <summary>
/// Attachment points are tiny sockets that serve the purpose of attaching visible game objects to us when we equip items or pick up carried items.
/// For example, when you pick up a flag you could attach it to your character's hand. When you equip a new item, it can get attached to the
/// appropriate attachment socket.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Type of attachment controls where the item goes. A right hand weapon will be attached to the right hand, while a shield to the left hand.
	/// </summary>

	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	/// <summary>
	/// The prefab currently attached. Comparing against it lets repeated calls with the same prefab
	/// keep the existing instance.
	/// </summary>
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified object to this game object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The old instance is removed before a new one is made, so at most one model hangs
			// from this socket. Unity destroys it at the end of the frame.
			if (mChild != null) Destroy(mChild);

			// Passing null only removes the current model.
			if (mPrefab != null)
			{
				// Child objects should never be persistent as they can't be serialized properly by Unity
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform ct = mChild.transform;
				// After parenting, the local pose is reset so the model sits exactly on the socket
				// at unit scale.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
