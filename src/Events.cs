/*
 * Declares an empty component class with no fields or methods.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class Events : MonoBehaviour
{
  
}
