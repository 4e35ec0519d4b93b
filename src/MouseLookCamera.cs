/*
 * Each frame, mouse movement is added to two stored angles, each clamped to its limits, and the
 * result becomes the local rotation of the assigned Transform. The cursor is hidden and locked
 * once at start.
 */
using UnityEngine;

[System.Serializable]
public class MouseLookCamera : MonoBehaviour {
    public Transform GameObject;
    public float sensityX;
    public float sensityY;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public float minFov;
    public float maxFov;
    public float sensitivity;
    public float rotaX;
    public float rotaY;
    public MouseLookCamera() {
        sensityX = 0.8f;
        sensityY = 0.8f;
        minX = -90f;
        maxX = 90f;
        minY = -90f;
        maxY = 90f;
        minFov = 15f;
        maxFov = 56f;
        sensitivity = 10f;
    }
    public void Start() {
        Screen.showCursor = false;
        Screen.lockCursor = true;
    }
    public void Update() {
        rotaY += Input.GetAxis("Mouse Y") * sensityY;
        // With the default limits of -90 and 90, pitch can never pass straight up or down.
        rotaY = Mathf.Clamp(rotaY, minY, maxY);
        rotaX += Input.GetAxis("Mouse X") * sensityX;
        rotaX = Mathf.Clamp(rotaX, minX, maxX);
        // Pitch is negated because a positive X Euler angle tilts downward in Unity. Roll stays
        // zero.
        GameObject.transform.localEulerAngles = new Vector3(-rotaY, rotaX, 0f);
    }
}
