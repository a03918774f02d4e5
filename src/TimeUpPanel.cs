/*
 * Shows the time-up object for 2.5 seconds while TimesUp plays its animation, and hides the object
 * in Start if it begins active. Each TriggerPanel call starts its own coroutine, so overlapping
 * calls each hide the object when their own wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeUpPanel : MonoBehaviour
{
    [SerializeField]
    TimesUp timesup;

    [SerializeField]
    GameObject timeUpGo;

    // Start is called before the first frame update
    void Start()
    {
        if (timeUpGo.activeInHierarchy)
        {
            timeUpGo.SetActive(false);
        }
    }

    public void TriggerPanel()
    {
        StartCoroutine(TimesUpAnimation());
    }

    IEnumerator TimesUpAnimation()
    {
        timeUpGo.SetActive(true);
        timesup.PlayAnim();

        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the panel stays up.
        yield return new WaitForSeconds(2.5f);

        timeUpGo.SetActive(false);

    }

}
