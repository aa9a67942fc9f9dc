using UnityEngine;

public class BackgroundCloud : MonoBehaviour
{
    private Vector3 initialPosition;//初始位置
    /// <summary>
    /// Added once per frame, so speed depends on frame rate. At 0.1 a cloud starting at x 0 reaches
    /// past 10 after about 101 frames.
    /// </summary>
    public Vector3 moveSpead = new Vector3(0.1f, 0, 0);//移动速度

    // Use this for initialization
    void Start()
    {
        //初始化初始位置
        initialPosition = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Past x 10 the cloud jumps to x -10 at its starting y and z, leaving a fixed 20-unit
        // horizontal loop.
        if (gameObject.transform.position.x > 10)
        {
            gameObject.transform.position = new Vector3(-10, initialPosition.y, initialPosition.z);
        }
        else
        {
            gameObject.transform.position += moveSpead;
        }
    }
}
