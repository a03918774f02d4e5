/*
 * The first instance to run Awake becomes the static instance that GetInstance returns; later
 * instances leave it unchanged.
 */
using UnityEngine;

public abstract class ManagerBase<T>  : MonoBehaviour where T : MonoBehaviour 
{
	private static T inst;
	public static T GetInstance()
	{
		return inst;
	}

	void Awake()
	{
		if (inst == null)
		{
			inst = this as T;
		}
	}
}
