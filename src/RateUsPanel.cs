using UnityEngine;

public class RateUsPanel : MonoBehaviour
{
    bool askedThisSession = false;
    public bool AskedThisSession {  get { return askedThisSession; } }

    [SerializeField] GameObject thanksText;
    [SerializeField] GameObject panel;

    public static string ratedKey = "rated";

    public static string ratedYes = "yes";
    public static string ratedNo = "no";
    [SerializeField] string ratedString = ratedNo;

    public enum ChosenPlatform {
        unselected,
        ios,
        android,
        steam,
        windows
    }

    // Start is called before the first frame update
    void Start()
    {
        ratedString = PlayerPrefs.GetString(ratedKey, ratedNo);
    }

    public void OpenPanel()
    {
        thanksText.SetActive(false);
        panel.SetActive(true);
    }

    public bool CheckIfRated()
    {
        bool rated = false;
        if (ratedString == ratedYes)
        {
            rated = true;
        }

        UpdateRated(rated);

        return rated;
    }

    public void UpdateRated(bool isRated)
    {
        if (isRated)
        {
            PlayerPrefs.SetString(ratedKey, ratedYes);
        }
        else
        {
            PlayerPrefs.SetString(ratedKey, ratedNo);
        }

        ratedString = PlayerPrefs.GetString(ratedKey, ratedNo);

        Debug.Log("RateUsPanel :: has player rated game? - " + ratedString);

    }

    public void RateUsButton()
    {


#if UNITY_ANDROID
        Application.OpenURL("market://details?id=com.NortaDor.Oh_No_Ninjas");
#endif

        UpdateRated(true);
        thanksText.SetActive(true);

    }

    public void ClosePanelButton()
    {
        panel.SetActive(false);
        askedThisSession = true;
    }
}
