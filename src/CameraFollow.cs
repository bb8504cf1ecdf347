using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public Transform taget;
    public float smoothing;
    private Vector3 offset;

    //Vị trí thấp nhất mà camera có thể đi xuống
    private float lowy;

	// Use this for initialization
    // Lưu lại offset ban đầu giữa camera và đối tượng
	void Start () {
        // The starting camera-to-target distance is kept for the whole game; the camera tracks the
        // target at this fixed distance.
        offset = transform.position - taget.position;
        // The camera's starting height becomes the lowest it may ever go.
        lowy = transform.position.y;
	}
	
	// Update is called once per frame
    // Cập nhật lại vị trí camera sau khi toàn bộ đối tượng khác được cập nhật
    void FixedUpdate()
    {
        // vị trí đích (target position)
        // Position của (player + khoảng cách camera-player)
        Vector3 targetCamPos = taget.position + offset;

        // vị trí khung hình tiếp theo được tính toán bằng việc gán nội suy giữa vị trí
        // hiện tại ( vị trí khung trước) và vị trí đích theo thời gian chậm 
        transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);

        // Lấy giá trị y của camera
        // Nếu vị trí camera thấp hơn quy định -> đặt y của camera về mặc định
        Vector3 pos = transform.position;
        // Clamp after the Lerp, so the camera can follow upward but never drops below its start
        // height.
        if (pos.y < lowy)
        {
            transform.position = new Vector3(transform.position.x, lowy, transform.position.z);
        }

    }







}
