/*
 * Describes how one accessory asset attaches to a bone, keeping a separate scale, offset and
 * rotation for each avatar type. The constructor fills every avatar slot with the same default
 * transform. The Override methods replace single slots, and UpdateTransform copies one avatar's
 * slot onto an object's local transform.
 */
using System;
using UnityEngine;

public class AccessoryInfo
{
	public string 	m_strAssetName;
	public string m_strBone = string.Empty;

	public AccessoryType m_eType;

	private Vector3[] m_vScale;
	private Vector3[] m_vOffset;
	private Quaternion[] m_qRotation;
	
	public AccessoryInfo(AccessoryType p_eType, string p_strName, string p_strBone, Vector3 p_vScale, Vector3 p_vOffset, Quaternion p_qRotation)
	{
		m_eType = p_eType;
		m_strAssetName = p_strName;
		m_strBone = p_strBone;

		// There is one slot per name in CharacterScript.AvatarTypes, so a cast avatar value
		// indexes these arrays only while that enum runs 0, 1, 2 and so on without gaps.
		int iAvatarCount = Enum.GetNames( typeof( CharacterScript.AvatarTypes )).Length;
		
		m_vScale = new Vector3[iAvatarCount];
		for(int x = 0; x < m_vScale.Length; x++)
		{
			m_vScale[x] = p_vScale;
		}
		
		m_vOffset = new Vector3[iAvatarCount];
		for(int x = 0; x < m_vOffset.Length; x++)
		{
			m_vOffset[x] = p_vOffset;
		}

		m_qRotation = new Quaternion[iAvatarCount];
		for(int x = 0; x < m_qRotation.Length; x++)
		{
			m_qRotation[x] = p_qRotation;
		}
	}

	public void OverrideScale(CharacterScript.AvatarTypes p_eAvatar, Vector3 p_vScale)
	{
		m_vScale[ (int) p_eAvatar ] = p_vScale;
	}
	
	public void OverrideOffset(CharacterScript.AvatarTypes p_eAvatar, Vector3 p_vOffset)
	{
		m_vOffset[ (int) p_eAvatar ] = p_vOffset;
	}

	public void OverrideQuaternion(CharacterScript.AvatarTypes p_eAvatar, Quaternion p_qRotation)
	{
		m_qRotation[ (int) p_eAvatar ] = p_qRotation;
	}
	
	public void UpdateTransform(GameObject p_Object, CharacterScript.AvatarTypes p_eAvatar)
	{
		// These are local values, so they are relative to the object's current parent.
		p_Object.transform.localPosition = m_vOffset[ (int) p_eAvatar ];
		p_Object.transform.localScale = m_vScale[ (int) p_eAvatar ];
		p_Object.transform.localRotation = m_qRotation[ (int) p_eAvatar ];
	}
	
	public enum AccessoryType
	{
	    /// <summary>
	    /// None is 0, so a default AccessoryType value means no accessory.
	    /// </summary>
	    None = 0,
	    TopHat,
		Aviators,
		CowboyHat,
		ConstructionHat,
		TruckerHat,
		FezHat,
		FeatherHat,
		PandaHat,
		PoliceHat,
		SailorHat,
		WizardHat,
		
		PotterGlasses,
		GagaGlasses,
		KanyeGlasses,
		DisguiseGlasses,
		CyclopsGlasses,
		
		ComputerHead
	}
	
}
