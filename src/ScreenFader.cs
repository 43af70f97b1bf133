/*
 * An empty component; the main menu gives it to MainScene as its screenFader.
 */
using UnityEngine;

public class ScreenFader : MonoBehaviour {

}
