/*
 * Public methods that replace the current scene with scene "start" or scene "00".
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{
    public void sceneLoad()
    {
        SceneManager.LoadScene("start");
    }
    public void home()
    {
        SceneManager.LoadScene("00");
    }
}
