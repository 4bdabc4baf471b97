/*
 * Plays a sprite-sheet animation by showing one cell of a countX by countY texture grid at a time,
 * stepping scrollSpeed cells per second. Start shrinks the texture scale to one cell and notes
 * whether the material has a detail texture. Update then moves the texture offset to the current
 * cell on the main texture and, if present, on the detail texture.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219
// <summary>
// UVアニメーションの制御を行うクラス
// </summary>
[Serializable]
public partial class UVdh : MonoBehaviour
{
    public int scrollSpeed;
    public int countX;
    public int countY;
    private Vector2 singleTexSize;
    private float offsetX;
    private float offsetY;
    private bool _isHasDetailTex;

    public UVdh()
    {
        this.scrollSpeed = 5;
        this.countX = 4;
        this.countY = 4;
    }

    // <summary>
    // 初期化
    // </summary>
    public override void Start()
    {
        // 表示部分のみのサイズを決める
        this.singleTexSize = new Vector2((1.0f/countX), (1.0f/countY));
        GetComponent<Renderer>().material.mainTextureScale = this.singleTexSize;
        // ディテールマップ（法線マップ＆スペキュラマップ）を保持しているかどうか
        if (GetComponent<Renderer>().material.HasProperty("_DetailTex"))
        {
            this._isHasDetailTex = true;
        }
    }

    // <summary>
    // 更新
    // </summary>
    public override void Update()
    {
        // ベースカウント
        var frame = Mathf.Floor(Time.time*this.scrollSpeed);
        // オフセット（横）
        this.offsetX = (frame/this.countX);
        // オフセット（縦）
        this.offsetY = -((frame - (frame%this.countX))/this.countY/this.countX);
        // 誤差の影響を無くす
        var tempOffsetX = (this.offsetX - Mathf.Floor(this.offsetX));
        // Example with a 4x4 grid at frame 5: offsetX 1.25 wraps to 0.25 (column 1), and offsetY
        // -(5-1)/4/4 = -0.25 wraps to 0.75, so rows advance downward from the top.
        var tempOffsetY = (this.offsetY - Mathf.Floor(this.offsetY));
        // マテリアルにオフセットを反映（メイン）
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(tempOffsetX, tempOffsetY));
        // マテリアルにオフセットを反映（ディテールマップ）
        if (this._isHasDetailTex)
        {
            GetComponent<Renderer>().material.SetTextureOffset("_DetailTex", new Vector2(tempOffsetX, tempOffsetY));
        }
    }

    public override void Main()
    {
    }
}
#pragma warning restore 168
#pragma warning restore 219
