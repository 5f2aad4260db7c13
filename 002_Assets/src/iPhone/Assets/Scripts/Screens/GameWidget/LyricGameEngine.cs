using UnityEngine;

public class LyricGameEngine : MonoBehaviour {
}
