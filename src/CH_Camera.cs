/*
 * Holds an editorCamera reference; its Start and Update are empty.
 */
using UnityEngine;

public class CH_Camera : MonoBehaviour
{
    public Camera editorCamera;

    void Start()
    {
        
    }

    void Update()
    {
    }
}
