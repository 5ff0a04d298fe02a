/*
 * Plays the puzzle's feedback when MovePiece calls it by name through SendMessage. right and ohNo
 * play a random clip from T or F, and Win sets Slide and plays T5.
 */
using UnityEngine;

public class Completed : MonoBehaviour
{
    public Animator anim;
    public AudioSource audioSource;
    public AudioClip[] T;
    public AudioClip[] F;
    public AudioClip T5;
    // Start is called before the first frame update
    void Start()
    {
        //Anim
        anim = GetComponent<Animator>();
    }

    public void Win()
    {
        anim.SetBool("Slide", true);
        //sound
        audioSource.clip = T5;
        audioSource.Play();
    }
    public void right()
    {
        // Integer Random.Range excludes its upper bound, so the index runs from 0 to Length minus
        // 1.
        audioSource.clip = T[Random.Range(0, T.Length)];
        audioSource.Play();
    }
    public void ohNo()
    {
        audioSource.clip = F[Random.Range(0, F.Length)];
        audioSource.Play();
    }
}
