/*
 * Animates a HUD icon from a world position to a viewport point centred horizontally at 85%
 * height, holds it there, then flies it to endTransform while shrinking and destroys it. World
 * positions are mapped onto the UI camera through the main camera's viewport coordinates. iTween
 * drives each step, and its oncomplete strings call OnComplete1 and OnComplete2 by name, so those
 * names must stay as they are.
 */
using UnityEngine;

public class FlyingPowerupIcon : MonoBehaviour
{
    public Vector3 flyToViewportPosition = new Vector3(0.5f, 0.85f, 0.0f);

    public Vector3 startPosition;
    public Transform endTransform;

    public Camera uiCamera;

    public void Start()
    {
        transform.parent = MainGame.instance.hudPanel.transform;
        
        uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);

        // Maps main camera world coordinates to viewport coordinates and then to UI camera world
        // coordinates, with z forced to 0. startPosition must be set before Start runs.
        transform.position = WorldToPointOnUiCamera(startPosition);

        var moveToPosition = uiCamera.ViewportToWorldPoint(flyToViewportPosition);

        iTween.ScaleFrom(
            gameObject,
            iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1,
                        "easetype", iTween.EaseType.easeOutBack));

        iTween.MoveTo(gameObject,
                      iTween.Hash("position", moveToPosition, "time", 1,
                                  "oncomplete", "OnComplete1"));
    }

    /// <summary>
    /// endTransform is read here, after the first move, so it must be assigned by then. The 2
    /// second delay holds the icon before it moves and shrinks over 1 second.
    /// </summary>
    public void OnComplete1()
    {
        var moveToPosition = WorldToPointOnUiCamera(endTransform.position);

        iTween.MoveTo(gameObject,
                      iTween.Hash("position", moveToPosition, "time", 1,
                                  "delay", 2, "oncomplete", "OnComplete2"));

        iTween.ScaleTo(gameObject,
                      iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "delay", 2));
    }

    public void OnComplete2()
    {
        Destroy(gameObject);
    }

    Vector3 WorldToPointOnCamera(Vector3 position, Camera camera)
    {
        var viewPortPosition = Camera.main.WorldToViewportPoint(position);

        return camera.ViewportToWorldPoint(viewPortPosition);
    }

    Vector3 WorldToPointOnUiCamera(Vector3 position)
    {
        var viewPortPosition = Camera.main.WorldToViewportPoint(position);

        var inUiCameraPosition = uiCamera.ViewportToWorldPoint(viewPortPosition);

        inUiCameraPosition.z = 0.0f;
        
        return inUiCameraPosition;
    }

    void Update()
    {
    }
    
}
