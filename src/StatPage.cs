/*
 * Write-only property that copies each string to the label at the same index. More strings than
 * labels throws.
 */
using UnityEngine;

public class StatPage : MonoBehaviour {
	public UnityEngine.UI.Text[] statLabels;


	public string[] stats{
		set{
			for(int i=0;i<value.Length;i++){
				statLabels[i].text=value[i];
			}
		}
	}
}
