/*
 * Sets a 9:16 camera aspect and starts loading the fight scene in the background. Meanwhile,
 * Update shows twelve animation frames from a 2048-pixel texture sheet in turn.
 */
using UnityEngine;

public class Load_first : MonoBehaviour
{
    private AsyncOperation async; // 异步加载
    public GameObject go;

    private float startTime = -1;   // 开始记时时间
    private float cd = 0.0666f;    // 冷却时间

    private int nowIndex;

    private void Start()
    {
        // 设置摄像机宽高比为 9:16
        Camera.main.aspect = 0.5625f;
        async = Application.LoadLevelAsync("main_fight"); // 异步加载战斗场景
    }

    private void OnGUI()
    {
        
    }

    private void Update()
    {
        if (Time.time > this.startTime + this.cd)
        {
            this.startTime = Time.time;
            this.nowIndex = (this.nowIndex + 1) % 12;

            // Frames form a 3-by-4 grid of 520x500 cells, spaced 522x502 from a 2-pixel margin;
            // index 4 gives pX1 524, pY1 504.
            int pX1 = 2 + (this.nowIndex % 3) * 522;
            int pX2 = pX1 + 520;

            int pY1 = 2 + (this.nowIndex / 3) * 502;
            int pY2 = pY1 + 500;

            // Y flips because texture coordinates start at the bottom.
            this.go.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(pX1 / 2048f, (2048f - pY2) / 2048f));
            this.go.transform.renderer.material.SetTextureScale("_MainTex", new Vector2((pX2 - pX1) / 2048f, (pY2 - pY1) / 2048f));

        }//if
    }

    private void DrawAnimation(Texture2D[] tex)
    {
    }
}
