[System.Serializable()]
public class MouseLookCamera : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform GameObject;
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
        this.sensityX = 0.8f;
        this.sensityY = 0.8f;
        this.minX = -90f;
        this.maxX = 90f;
        this.minY = -90f;
        this.maxY = 90f;
        this.minFov = 15f;
        this.maxFov = 56f;
        this.sensitivity = 10f;
    }
    public void Start() {
        UnityEngine.Screen.showCursor = false;
        UnityEngine.Screen.lockCursor = true;
    }
    public void Update() {
        this.rotaY += (UnityEngine.Input.GetAxis("Mouse Y") * this.sensityY);
        // The running total is clamped, not the step, so it never leaves the range: 89 plus 5
        // gives 90.
        this.rotaY = UnityEngine.Mathf.Clamp(this.rotaY, this.minY, this.maxY);
        this.rotaX += (UnityEngine.Input.GetAxis("Mouse X") * this.sensityX);
        this.rotaX = UnityEngine.Mathf.Clamp(this.rotaX, this.minX, this.maxX);
        // Pitch is negated because a positive X Euler angle tilts the view down, while a positive
        // "Mouse Y" means the mouse moved up. Roll stays 0.
        this.GameObject.transform.localEulerAngles = new UnityEngine.Vector3(-(this.rotaY), this.rotaX, 0f);
    }
}
