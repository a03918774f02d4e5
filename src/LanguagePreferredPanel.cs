using UnityEngine;

/// <summary>
/// The language chooser's panel. The scene scripts hold it; the language itself is kept by SelectedLanguage.
/// </summary>
public class LanguagePreferredPanel : MonoBehaviour {
}
