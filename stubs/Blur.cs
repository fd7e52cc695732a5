// Stand-in for the standard assets' Blur image effect: an empty component, as nothing is drawn.
using UnityEngine;

public class Blur : MonoBehaviour
{
}
