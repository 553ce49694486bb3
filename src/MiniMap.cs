/// <summary>
/// At Start, gives the minimap camera a square viewport 8% of screen width wide, centred
/// horizontally near the top of the screen. It also sets orthographic size 150 and clip planes from
/// 0.2 to 500.
/// </summary>
public class MiniMap : UnityEngine.MonoBehaviour
{
    public float height;
    public UnityEngine.Camera camara;
    private UnityEngine.Rect rect_camera;
    public MiniMap() {}
    public virtual void Start()
    {
        rect_camera.width = UnityEngine.Screen.width * 0.08f;
        rect_camera.height = UnityEngine.Screen.width * 0.08f;
        rect_camera.x = UnityEngine.Screen.width / 2 - rect_camera.width / 2;
        rect_camera.y = UnityEngine.Screen.height - rect_camera.width * 1.6f;
        camara.camera.pixelRect = rect_camera;
        camara.camera.orthographicSize = 150;
        camara.camera.farClipPlane = 500;
        camara.camera.nearClipPlane = 0.2f;
    }
}
