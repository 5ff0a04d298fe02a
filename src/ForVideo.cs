/*
 * Loads scene "02" when the assigned video reaches its end, through the player's loopPointReached
 * event.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
public class ForVideo : MonoBehaviour
{
    public VideoPlayer VideoPlayer;

    private void Start() 
    {
        VideoPlayer.loopPointReached += LoadScene;
    }

    private void LoadScene(VideoPlayer vp)
    {
        SceneManager.LoadScene("02");
    }

}
