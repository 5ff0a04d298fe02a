/*
 * Public methods that switch to scene "01", "02" or "00" by name, or quit the application.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class WindowsButtons : MonoBehaviour
{
    public void sceneLoad01()
    {
        SceneManager.LoadScene("01");
    }
    public void sceneLoad02()
    {
        SceneManager.LoadScene("02");
    }
    public void home()
    {
        SceneManager.LoadScene("00");
    }
    public void exit()
    {
        // Application.Quit has no effect while running inside the Unity editor.
        Application.Quit();
    }
}
