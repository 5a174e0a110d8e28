/*
 * Both methods have empty bodies, so calling them changes nothing.
 */
using UnityEngine;

public class WorldPreview : MonoBehaviour {
    public void MoveLeft()
    {
    }

    public void MoveRight()
    {
    }
}
