using Model;
using Unity3d.Wiki.Patterns;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Settings Screen View</summary>
public class SettingsScreenView : MonoBehaviour
{
    #region InspectorVariables

    /// <summary>
    /// Gets or sets the label version.  Allows the application to update the label to show the current version.
    /// </summary>
    /// <value>The label version.</value>
    public Text LabelVersion;

    /// <summary>
    /// Gets or sets the music on button.  Allows the button to be updated or disabled.
    /// </summary>
    /// <value>The music on button.</value>
    public Button MusicOnButton;

    /// <summary>
    /// Gets or sets the music off button.  Allows the button to be updated or disabled.
    /// </summary>
    /// <value>The music off button.</value>
    public Button MusicOffButton;

    /// <summary>
    /// The sprite for the music on button when it is selected.
    /// </summary>
    public Sprite ImageMusicOnSelected;

    /// <summary>
    /// The sprite for the music off button when it is selected.
    /// </summary>
    public Sprite ImageMusicOffSelected;

    /// <summary>
    /// The sprite for the music on button when it is unselected.
    /// </summary>
    public Sprite ImageMusicOnUnselected;

    /// <summary>
    /// The sprite for the music off button when it is unselected.
    /// </summary>
    public Sprite ImageMusicOffUnselected;
    #endregion

    /// <summary>
    /// This is set in Start from the App singleton, and every handler below depends on it. A
    /// handler that fires before Start would find it unset unless it was assigned in the inspector.
    /// </summary>
    public GameState GameState;

    /// <summary>
    /// Handler for when the more information link is clicked.
    /// </summary>
    public void MoreInfoLinkClicked()
    {
        GameState.PlayClickSound();
        Application.OpenURL("http://www.example-games.example");
        GameState.LogGameMoreInfoVisit();
    }

    /// <summary>
    /// Updates the state of the music on button.
    /// </summary>
    /// <param name="isMusicOn">If set to <c>true</c> is music on.</param>
    public void UpdateMusicOnButtonState(bool isMusicOn)
    {
        // The two buttons always show opposite states, so exactly one of them looks selected. For
        // example, passing true gives On-selected and Off-unselected.
        MusicOnButton.image.sprite = isMusicOn ? ImageMusicOnSelected : ImageMusicOnUnselected;
        MusicOffButton.image.sprite = isMusicOn ? ImageMusicOffUnselected : ImageMusicOffSelected;
    }

    /// <summary>
    /// Handler for when the music on button is pressed.
    /// </summary>
    public void MusicOnClicked()
    {
        GameState.PlayClickSound();
        UpdateMusicOnButtonState(true);
        // The music starts right away. Storing the preference below is what makes the choice last
        // beyond this screen.
        GameState.BackgroundMusic.Play();
        // Start reads this preference to restore the button highlight the next time this screen
        // opens.
        GameState.IsMusicPreference = true;
        GameState.LogGameSettingsSoundChanged(true);
    }

    /// <summary>
    /// Handler for when the music off button is pressed.
    /// </summary>
    public void MusicOffClicked()
    {
        GameState.PlayClickSound();
        UpdateMusicOnButtonState(false);
        // Stopping happens straight away, and the click sound was already played before it.
        GameState.BackgroundMusic.Stop();
        GameState.IsMusicPreference = false;
        GameState.LogGameSettingsSoundChanged(false);
    }

    /// <summary>
    /// Handler for when the back button is pressed.
    /// </summary>
    public void BackButtonPressed()
    {
        GameState.PlayClickSound();
        Application.LoadLevel("OutsideScene");
    }

    /// <summary>
    /// Handler for when the version number is clicked.
    /// </summary>
    public void VersionNumberClicked()
    {
        // Unlike the other handlers, this one plays no click sound and logs nothing.
        Application.LoadLevel("DeveloperOptions");
    }

    /// <summary>
    /// Start this instance.  Initializes the object.
    /// </summary>
    void Start()
    {
        GameState = Singleton<App>.Instance.GameState;
        // The button sprites are set from the saved preference, not from whether the music is
        // actually playing.
        UpdateMusicOnButtonState(GameState.IsMusicPreference);
        GameState.LogCurrentScreen("Game Settings", true);
    }

    /// <summary>
    /// Update this instance.  Placeholder for any future functionality.
    /// </summary>
    void Update()
    {
    }
}
