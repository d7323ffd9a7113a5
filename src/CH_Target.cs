using UnityEngine;

/// <summary>
/// A spot that the player walks to when it is touched (touch controls only).
/// </summary>
public class CH_Target : MonoBehaviour
{
    void OnMouseDown()
    {
        FindObjectOfType<CH_GameManager>().ReportTargetTouch(this);
    }
}
