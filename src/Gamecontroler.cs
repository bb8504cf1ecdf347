using UnityEngine;
using UnityEngine.UI;
public class Gamecontroler : MonoBehaviour {
    public GameObject backround;
    //điểm số
    public Text txtScore;
    private int diem;

    private Button btn;
    public GameObject panelgameover;

    // Hàm ngưng toàn bộ game
    public void Pause()
    {
        // Zero timeScale freezes physics and Time.time, which also halts the fire and damage
        // timers.
        Time.timeScale = 0;
    }

    // Hàm tiếp tục game
    public void Resum()
    {
        Time.timeScale = 1;
    }

    // Hàm thoát game
    public void Quit()
    {
        Application.Quit();
    }

    // Hàm xử lý màn hình gameover
    public void GameOver()
    {
        // Hiển thị panel kết thúc
        panelgameover.SetActive(true);

        // Tạm thời ngưng toàn bộ game
        Pause();
        
        // Xử lý âm thanh nền, là một audio nằm trong 1 object vì thế phải gọi nó trong 1 object nên
        // Sau khi pause toàn bộ game phải thoát ra 1 object background, retry xong game tiếp tục phát
        backround.GetComponent<AudioSource>().Stop();
    }

    // Hàm xử lý khi trỏ vào button TIếp tục (Retry)
    public void Restart()
    {
        // Load lại game mặc định index green là 0 (xem trong File Setting- Level Scence)
        Application.LoadLevel(0);

        // Khởi động lại game
        Time.timeScale = 1;
    }

    // Hàm thuc hien khi an vao Seed se tang diem
    public void IncreaseScore()
    {
        // gán điểm đã hiển thị lên lớp text 
        diem = int.Parse(txtScore.text);
       // cộng score
        diem +=  Random.Range(500,1000);
        // Score is read back from the label text, so txtScore must always hold a whole number or
        // int.Parse throws.
        SetPoint();
       
    }

   // Set diem de hien len text
    private void SetPoint()
    {
        txtScore.text = diem.ToString();
    }
}
