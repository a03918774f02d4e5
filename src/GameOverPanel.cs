using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no values of its own: each property reads and writes the text of its serialized label, so
/// that label is the only storage.
/// </summary>
public class GameOverPanel : MonoBehaviour {

	[SerializeField]
	private GameLoop gameloop;

	[SerializeField]
	private Text NinjasDefeatText;

	[SerializeField]
	private Text WordStreakText;

	[SerializeField]
	private Text accurracyText;

	[SerializeField]
	private Text coinsCollectedText;

	public int NinjasDefeated {
		get{
			// int.Parse throws a FormatException when the label holds anything but an integer,
			// such as empty text; after setting 12, this returns 12.
			return int.Parse(NinjasDefeatText.text);
		}

		set{
			NinjasDefeatText.text = value.ToString();
		}
	}

	public int WordStreak {
		get {
			return int.Parse(WordStreakText.text);
		}

		set {
			WordStreakText.text = value.ToString();
		}
	}

	public string Accuracy {
		get {
			return accurracyText.text;
		}

		set {
			// The accuracy is stored exactly as given, with no number conversion, so any
			// formatting the caller supplies is shown unchanged.
			accurracyText.text = value;
		}
	}

	public int CoinsEarned {
		get {
			return int.Parse(coinsCollectedText.text);
		}

		set {
			coinsCollectedText.text = value.ToString();
		}
	}
}
