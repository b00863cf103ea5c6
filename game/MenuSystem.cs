using UnityEngine;

/// <summary>
/// Switches the menu screens: the current one fades out while the next fades in.
/// </summary>
public class MenuSystem : MonoBehaviour
{
    [Tooltip("The screen shown when the menu starts")]
    public MenuScreen firstScreen;

    public float fadeTime = 0.25f;

    public MenuScreen CurrentScreen { get; private set; }

    void Start()
    {
        ShowScreen(firstScreen);
    }

    public void ShowScreen(MenuScreen screen, MenuScreen.TransitionDirection direction = MenuScreen.TransitionDirection.Forward)
    {
        if (CurrentScreen != null)
        {
            CurrentScreen.Hide(fadeTime, direction);
        }
        screen.Show(fadeTime, direction);
        CurrentScreen = screen;
    }
}
