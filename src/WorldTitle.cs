/*
 * Sets its Text on Start to "World N", where N is the 1-based MapLevels.CurrentWorld.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldTitle : MonoBehaviour {
    // Use this for initialization
    void Start () {
        transform.GetComponent<Text>().text = string.Format("World {0}", MapLevels.CurrentWorld + 1);
    }
}
