/*
 * Read-only record of one accessory's placement: which character type and accessory type it
 * belongs to, its local position, rotation and scale, and a location string, all set by the
 * constructor and exposed through getters only.
 */
using UnityEngine;

public class AccessoryDataInfo  
{
	private CharacterManager.AcccessoryType accType;
	private CharacterManager.CharacterType charType;
	private Vector3 scale;
	private Vector3 position;
	private Vector3 rotation;
	private string location;

	/// <summary>
	/// Values are stored exactly as given, with no checks.
	/// </summary>
	public AccessoryDataInfo(CharacterManager.CharacterType _charType, CharacterManager.AcccessoryType _accType, Vector3 _position, Vector3 _rotation, Vector3 _scale, string _location)
	{
		charType = _charType;
		accType = _accType;
		position = _position;
		rotation = _rotation;
		scale = _scale;
		location = _location;
	}

	public CharacterManager.AcccessoryType AccType => accType;

	public CharacterManager.CharacterType CharType => charType;

	public Vector3 Scale => scale;

	public Vector3 Position => position;

	public Vector3 Rotation => rotation;

	public string Location => location;
}
